#define CHANGE_PARTS

using UnityEngine;
using System.Collections;
using ObjectPool;
using System.Collections.Generic;

public class LevelModeMiddleCheckPoint : MonoBehaviour
{
    // 标识位，用于统计时，如果超过一定时长 则进行修正
    private bool isAddLevelModeLvl;
    // 第三条三人语音的index 进行随机  
    static public int thirdAudioRandoNumber = 0;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Equals("PlayerNoumenon"))
        {
            Player.sharedPlayer().ingamedatamanager.AddSmallLevelNumb();

            //标识位，超过一定想下进行修正
            isAddLevelModeLvl = true;
            //这里添加牙娜三人组的语音
            Player.sharedPlayer().SetIsInCheckPoint(true);

            int FirstAudioRandoNumber = VwParts4BattleProgress.FirstAudioRandoNumber;

            int SecondAudioRandoNumber = VwParts4BattleProgress.SecondAudioRandoNumber;

            int thirdAudio = getUnusedAudioNumber(FirstAudioRandoNumber, SecondAudioRandoNumber, thirdAudioRandoNumber);
            thirdAudioRandoNumber = thirdAudio;

            JinxAudioService.AudioService.PlaytAudio("c000_VO_Checkpoint" + thirdAudio.ToString(), 0.7f);


            PreloadRoad();
        }
        else if ("sideWallTrriger".Equals(other.gameObject.name))
        {
            Monster monster = other.transform.parent.parent.GetComponent<Monster>();
            if (monster.mosterState == MonsterState.BEATTACKBACK ||
                monster.mosterState == MonsterState.BEHITBACK ||
                monster.mosterState == MonsterState.RUN ||
                monster.mosterState == MonsterState.RUNCALLUP ||
                monster.mosterState == MonsterState.HITGETUP ||
                monster.mosterState == MonsterState.ATTACKGETUP ||
                monster.mosterState == MonsterState.WARNING ||
                monster.mosterState == MonsterState.None ||
                monster.mosterState == MonsterState.TREADDIEBACK ||
                monster.mosterState == MonsterState.ATTACKING ||
                monster.mosterState == MonsterState.SCAREBACK)
            {
                monster.MonsterDie();
            }
            if (monster.mosterState == MonsterState.SCARERUN ||
                monster.mosterState == MonsterState.RUN)
            {
                monster.SetMonsterKillState(-1);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name.Equals("PlayerNoumenon"))
        {
            Player.sharedPlayer().SetIsInCheckPoint(false);
            //功能结束，当经过穿越点形成小关卡时，标位置为false
            isAddLevelModeLvl = false;
        }
    }

    IEnumerator WaitPlay()
    {
        yield return null;
        JinxAudioService.AudioService.PlaytAudio("SFX_GetCheckpoint", 1.0f);
        JinxAudioService.AudioService.getAudioSourceFromName("BGM_Jinx").volume = 0.4f;
    }



#if CHANGE_PARTS //cancel the change override demo level.
    void PreloadRoad()
    {
        base.StartCoroutine("DelayCreate");
    }
    IEnumerator DelayCreate()
    {
        yield return new WaitForSeconds(0.4f);
        List<string> prefabNames = Player.sharedPlayer().roadFollower.transform.GetChild(1).GetComponent<ObstacleManager>().GetCurrentLvPrefanbName();
        if (prefabNames.Count > 1)
        {
            yield return new WaitForSeconds(0.1f);
            GameObject obj = ObjectPool.DefaultObjectPool.GetObjectFromPool(prefabNames[1], base.transform, base.transform);
            ObjectPool.DefaultObjectPool.returnObjectToPool(obj);
        }
    }


#endif

    int getUnusedAudioNumber(int FirstAudioRandoNumber, int SecondAudioRandoNumber, int thirdAudioRandoNumber)
    {
        int tempnum = 0;
        int thirdRandom = Random.Range(1, 21);
        int[] compareArray = new int[] { FirstAudioRandoNumber, SecondAudioRandoNumber, thirdAudioRandoNumber };
        for (; tempnum <= 2; tempnum++)
        {
            if (compareArray[tempnum] == thirdRandom)
            {
                return getUnusedAudioNumber(compareArray[0], compareArray[1], compareArray[2]);
            }
        }

        return thirdRandom;
    }



}
