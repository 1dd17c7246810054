using UnityEngine;

public class TestguideClearPlayerPrefs : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        // Wipes every saved preference at start, so each run begins with no saved progress.
        PlayerPrefs.DeleteAll();
	}
}
