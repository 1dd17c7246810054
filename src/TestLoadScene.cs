using UnityEngine;

public class TestLoadScene : MonoBehaviour 
{
	void Start () {
	
	}

	void OnGUI()
	{
		if (GUI.Button(new Rect(50, 50, 100, 100), "aaa"))
		{			
			// Loads synchronously, blocking until the scene is ready.
			Application.LoadLevel("SceneForPaishouFinalTang");			
		}
	}
}
