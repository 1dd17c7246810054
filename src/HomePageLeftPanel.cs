/*
 * Once at start, shows the first child only when function "s008" is reported open, and hides it
 * otherwise.
 */
using UnityEngine;

public class HomePageLeftPanel : MonoBehaviour
{
    void Start()
    {
        if (JinxServiceFactory.SharedJinxServiceFactory().GetFunctionOpenService().GetFunctionIsOpen("s008") == false){
            this.transform.GetChild(0).gameObject.SetActive(false);
        }else{
            this.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
