/*
 * Rolls a set of random buffs for the checkpoint slots and shows them only while the special-event
 * check is on. On enable, every child of SuijiBuffList is hidden. If the event is active,
 * RefreshToolList fills _curToolList with one tool per child, each with a distinct BuffType.
 * GetTools then gives tool i to child i, along with CallBack, which hides every slot again. Each
 * tool is first rolled as good or bad; a second roll then picks its type and a signed amount
 * scaled from the player's current data. SuijiBuffTool keeps each value next to a hash and refuses
 * to return a value whose hash no longer matches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class CheckPointManager : MonoBehaviour {

    [SerializeField]
    private GameObject Joker;

    [SerializeField]
    private GameObject SuijiBuffList;

    // 好事概率
    private int goodGailv = 30;

    private List<SuijiBuffTool> _curToolList = new List<SuijiBuffTool>();

    void Start()
    {
        //是否出现チャ娜爱TIPS
        Joker.SetActive(NeedYuren);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private bool NeedYuren { get { return GameGate.sharedInstance.isSpecialEventTime(); } }


    void OnEnable()
    {
        IniteBuffItem();

        if (NeedYuren)
        {
            RefreshToolList();
            GetTools();
        }
    }

    void IniteBuffItem()
    {
        for (int i = 0; i < SuijiBuffList.transform.childCount; i++)
        {
            SuijiBuffList.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void GetTools()
    {
        for (int i = 0; i < SuijiBuffList.transform.childCount; i++)
        {
            SuijiBuffItem item = SuijiBuffList.transform.GetChild(i).GetComponent<SuijiBuffItem>();
            // Relies on _curToolList holding at least childCount entries, which RefreshToolList
            // ensures; the list index matches the child index.
            item.SetToolShow(_curToolList[i], new Action(CallBack));
            item.gameObject.SetActive(true);
        }
    }


    private void RefreshToolList()
    {
        _curToolList = new List<SuijiBuffTool>();

        SuijiBuffTool item = new SuijiBuffTool();

        int i = UnityEngine.Random.Range(1, 11);


        
        Hashtable _buffTable = new Hashtable();

        // Keeps drawing until there is one distinct BuffType per slot; a draw whose type is
        // already taken is thrown away and the loop repeats.
        while (_buffTable.Count < SuijiBuffList.transform.childCount)
        {
            i = UnityEngine.Random.Range(1, 101);
            if (i <= goodGailv)
            {
                item = GetGoodBuffTool();
            }
            else
            {
                item = GetBadBuffTool();
            }

            if (!_buffTable.ContainsValue(item.BuffType))
            {
                // Key and value are both the type, so ContainsValue works as a key check and Add
                // never meets a duplicate key.
                _buffTable.Add(item.BuffType, item.BuffType);

                _curToolList.Add(item);
            }
        }

    }

    /// <summary>
    /// Passed to every slot in GetTools; running it hides all slots again.
    /// </summary>
    private void CallBack()
    {
        IniteBuffItem();
    }

    private SuijiBuffTool GetGoodBuffTool()
    {
        SuijiBuff BuffType = SuijiBuff.YRCoin;

        SuijiBuffTool tool = new SuijiBuffTool();

        int finalAdd = 1;

        // Range(0, 100) yields 0 to 99, giving ATK 10%, YRCoin 10%, FenshuJiaCheng 20%, Score 30%
        // and Energy 30%.
        int roll = UnityEngine.Random.Range(0, 100);

        int difficult = Player.sharedPlayer().ingamedatamanager.temporarySavePointDataManager.GetDifficultLevel();

        if (roll < 10)
        {
            //APACE
            BuffType = SuijiBuff.ATK;

            finalAdd = 1;
        }
        else if (roll >= 10 && roll < 20)
        {
            //YRCOIN
            BuffType = SuijiBuff.YRCoin;

            // The integer Range excludes its max, so difficulty 3 gives 30 to 42.
            finalAdd = difficult * UnityEngine.Random.Range(10, 15);
        }
        else if (roll >= 20 && roll < 40)
        {
            //FENSHUJIACHENG   
            BuffType = SuijiBuff.FenshuJiaCheng;

            float scoreMultiple = Player.sharedPlayer().ingamedatamanager.GetBasicScoreMultiple();

            // Example: a multiple of 2 gives 200 times 0.1 to 0.3, truncated to 20 to 60.
            finalAdd = (int)(scoreMultiple * 100 * UnityEngine.Random.Range(0.1f, 0.3f));
            
        }
        else if (roll >= 40 && roll < 70)
        {
            //30% GOLD   
            BuffType = SuijiBuff.Score;

            finalAdd = (int)(Player.sharedPlayer().ingamedatamanager.currentScore * UnityEngine.Random.Range(0.1f, 0.3f));
        }
        else
        {
            //Energy
            BuffType = SuijiBuff.Energy;

            // Integer range, so 50 to 69.
            finalAdd = UnityEngine.Random.Range(50, 70);
        }


        tool.BuffType = BuffType;
        tool.AddCount = finalAdd;

        return tool;
    }




    private SuijiBuffTool GetBadBuffTool()
    {
        SuijiBuff BuffType = SuijiBuff.YRCoin;

        SuijiBuffTool tool = new SuijiBuffTool();

        int finalRemove = -1;

        // Bands here: ATK 10%, Blood 15%, FenshuJiaCheng 15%, Score 30% and Energy 30%.
        int roll = UnityEngine.Random.Range(0, 100);

        int difficult = Player.sharedPlayer().ingamedatamanager.temporarySavePointDataManager.GetDifficultLevel();

        if (roll < 10)
        {
            //APACE 
            BuffType = SuijiBuff.ATK;

            // Yields -2 or -1, since the max of 0 is excluded.
            finalRemove = UnityEngine.Random.Range(-2, 0);
        }
        else if (roll >= 10 && roll < 25)
        {
            //BLOOD
            BuffType = SuijiBuff.Blood;

            finalRemove = UnityEngine.Random.Range(-2, 0);
        }
        else if (roll >= 25 && roll < 40)
        {
            //FENSHUJIACHENG 
            BuffType = SuijiBuff.FenshuJiaCheng;

            float scoreMultiple = Player.sharedPlayer().ingamedatamanager.GetBasicScoreMultiple();

            finalRemove = (int)(scoreMultiple * 100 * UnityEngine.Random.Range(-0.4f, -0.2f));
        }
        else if (roll >= 40 && roll < 70)
        {
            //30% GOLD   
            BuffType = SuijiBuff.Score;

            // The cast truncates toward zero; a score of 1000 gives roughly -300 to -100.
            finalRemove = (int)(Player.sharedPlayer().ingamedatamanager.currentScore * UnityEngine.Random.Range(-0.3f, -0.1f));
        }
        else
        {
            //Energy
            BuffType = SuijiBuff.Energy;

            // Integer range, so -150 to -71.
            finalRemove = UnityEngine.Random.Range(-150, -70);
        }


        tool.BuffType = BuffType;
        tool.AddCount = finalRemove;

        return tool;
    }
}


/// <summary>
/// Holds one buff. Each setter stores the value together with the MD5Ex.encrypt result for it, and
/// each getter recomputes that result and throws if the two differ.
/// </summary>
public class SuijiBuffTool
{



    private SuijiBuff _BuffType;

    private int _AddCount;

    private string _md5_BuffType = string.Empty;
    private string _md5_AddCount = string.Empty;


    public SuijiBuff BuffType
    {
        get
        {
            if (!_md5_BuffType.Equals(Core.Kernel.Cipher.MD5Ex.encrypt(_BuffType)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }

            return _BuffType;
        }
        set
        {
            _BuffType = value;
            _md5_BuffType = Core.Kernel.Cipher.MD5Ex.encrypt(_BuffType);
        }
    }


    public int AddCount
    {
        get
        {
            if (!_md5_AddCount.Equals(Core.Kernel.Cipher.MD5Ex.encrypt(_AddCount)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }

            return _AddCount;
        }
        set
        {
            _AddCount = value;
            _md5_AddCount = Core.Kernel.Cipher.MD5Ex.encrypt(_AddCount);
        }
    }

}
