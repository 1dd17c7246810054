/*
 * On Android, pressing Escape shows the first child as a quit dialog, but only while the newbie
 * guide index is -1; its buttons call EnSureEscape to quit or BackToGame to hide it again.
 */
using UnityEngine;

public class EscapeGame : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                int tmpGuideIndex = JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().GetGuideIndex();
                if(tmpGuideIndex == -1)
                {
                    // The quit dialog must be the first child.
                    transform.GetChild(0).gameObject.SetActive(true);
                }
            }
        }
	}

    public void EnSureEscape()
    {
        Application.Quit();
    }

    public void BackToGame()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }
}
