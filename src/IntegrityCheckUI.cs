/*
 * Adds a LevelIntegrityCheck at Start and runs CheckIntegrity when the on-screen "check" button is
 * clicked.
 */
using UnityEngine;

public class IntegrityCheckUI : MonoBehaviour {
	// Use this for initialization
	void Start () {
		gameObject.AddComponent<LevelIntegrityCheck>();
	}
	
	void OnGUI(){
		if (GUI.Button(new Rect(50, 50, 50, 50), "check")){
			GetComponent<LevelIntegrityCheck>().CheckIntegrity();
		}
	}
}
