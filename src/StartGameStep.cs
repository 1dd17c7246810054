using UnityEngine;

public class StartGameStep : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

    /// <summary>
    /// Empty body, as in ReturnHome, so invoking either changes nothing.
    /// </summary>
    public void StartGame()
    {
    }

    public void ReturnHome()
    {

    }
}
