using UnityEngine;

public class TEST : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {	
	}
	
    /// <summary>
    /// Only logs a fixed message; nothing shown calls it.
    /// </summary>
    public void haha()
    {
        Debug.Log("hahahahahahahahahahahahahahahahahahaha");
    }
}
