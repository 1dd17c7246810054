/*
 * Makes the daily task tab the selected one by toggling the children of two tab objects that it
 * finds by name.
 */
using UnityEngine;

public class DailyTaskTab : MonoBehaviour
{

    void Click() {
        GameObject p1 = GameObject.Find("0-MainTaskTab");
        GameObject p2 = GameObject.Find("1-DailyTaskTab");
        // The main tab ends with only child 1 shown and the daily tab with children 0 and 2 shown;
        // both objects must be active, or Find returns null.
        p1.transform.GetChild(0).gameObject.SetActive(false);
        p1.transform.GetChild(1).gameObject.SetActive(true);
        p1.transform.GetChild(2).gameObject.SetActive(false);

        p2.transform.GetChild(0).gameObject.SetActive(true);
        p2.transform.GetChild(1).gameObject.SetActive(false);
        p2.transform.GetChild(2).gameObject.SetActive(true);
    }
}
