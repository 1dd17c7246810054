/*
 * Keeps a static reference to the most recently awakened instance so other code can look it up
 * globally.
 */
using UnityEngine;


public class QuickGet3DUiRoot : MonoBehaviour {

    static QuickGet3DUiRoot _sharedRoot = null;

    public static QuickGet3DUiRoot sharedRoot()
    {
        // If no instance has run Awake yet, this logs an error but still returns null.
        if (_sharedRoot == null) 
        {
            Debug.LogError("null ui root");
        }

        return _sharedRoot;
    }

	// Use this for initialization
	void Awake () 
	{
        _sharedRoot = this;
	}
}
