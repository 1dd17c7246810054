/*
 * Replays recorded button presses as an automatic demo. Start calls SetGameSave with the
 * first-save key when PlayerPrefs lacks it. Pressing space while the service's auto flag is set
 * clears that flag and starts a coroutine. The coroutine takes recorded button names and times
 * from the service and presses buttons in pairs. It waits the recorded gap between the two presses
 * of a pair, capped at two seconds, and one second after each pair. At the end it clears the flag
 * again and shows a message.
 */
using UnityEngine;
using System.Collections;

/// <summary> 
///检测是否开始自动演示模式
/// </summary> 
public class CheckAutoOperrate : MonoBehaviour
{
    void Start()
    {

        if (!PlayerPrefs.HasKey(OperrateService.OPERRATE_FIRST_SAVE) )
        {
            OperratePrefs.SetGameSave(OperrateService.OPERRATE_FIRST_SAVE);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            bool state = ServiceFactory.SharedFactory.GetOperrateService().GetAutoState(OperrateService.CAN_AUTO_OPERRATE);
            if (state)
            {
                // Cleared at once, so another space during the replay starts no second one.
                ServiceFactory.SharedFactory.GetOperrateService().SetAutoState(OperrateService.CAN_AUTO_OPERRATE, false);
                StartCoroutine(PlayAutoOperrate());
            }
        }
    }

    IEnumerator PlayAutoOperrate()
    {
        //分割保存的操作数据
        ServiceFactory.SharedFactory.GetOperrateService().SplitString();
        //获取保存的操作数据
        string[] buttonNameString = ServiceFactory.SharedFactory.GetOperrateService().GetButtonNameInColums();
        string[] operrateTimeString = ServiceFactory.SharedFactory.GetOperrateService().GetOperratTimeInColums();

        // Stepping by two; an odd trailing entry is pressed alone and then the loop stops.
        for (int i =0; i < buttonNameString.Length; i+=2)
        {
            Debug.LogError("firstGoName====" + buttonNameString[i]);
            // Find returns null when no active object has this name, so a renamed or hidden button
            // is skipped.
            GameObject firstGo = GameObject.Find(buttonNameString[i]);
            MyButton firstGobtn = firstGo == null ? null : firstGo.GetComponent<MyButton>();
            if (firstGobtn != null)
                firstGobtn.SendMessage();

            int nextIndex = i + 1;
            if (nextIndex == buttonNameString.Length)
            {
                Debug.LogError("超行不继续操作");
                break;
            }

            //计算有效时间差
            System.TimeSpan firstOpTime = System.TimeSpan.Parse(operrateTimeString[i]);
            System.TimeSpan nextOpTime = System.TimeSpan.Parse(operrateTimeString[i + 1]);
            // Duration makes the gap positive even if the second time is earlier; e.g. 00:00:01
            // and 00:00:04.5 give 3.5 seconds, cut to 2 below.
            System.TimeSpan timeGap = nextOpTime.Subtract(firstOpTime).Duration();
            float time = (float)timeGap.TotalSeconds;
            if (time >= 2)
            {
                time = 2;
            }

            yield return new WaitForSeconds(time);
 
            Debug.LogError("nextGoName====" + buttonNameString[i + 1]);
            GameObject nextGo = GameObject.Find(buttonNameString[i + 1]);
            MyButton nextGobtn = nextGo == null ? null : nextGo.GetComponent<MyButton>();
            if (nextGobtn != null)
                nextGobtn.SendMessage();

            // Pause after each pair before the next pair's first press.
            yield return new WaitForSeconds(1f);
        }

        // The replay thus always ends with auto mode off, so space does nothing until the flag is
        // set again.
        ServiceFactory.SharedFactory.GetOperrateService().SetAutoState(OperrateService.CAN_AUTO_OPERRATE, false);
        ConmonPop.passShowSimpleMessage(this, this.transform.position, "自动播放结束", false);
    }
}
