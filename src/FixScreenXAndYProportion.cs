/*
 * At start, scales x and y equally by screen aspect over a fixed constant and sets z to 1.
 */
using UnityEngine;


public class FixScreenXAndYProportion : MonoBehaviour 
{
    
	void Start () 
	{
        gameObject.transform.localScale = new Vector3(Screen.width * 1.0f / Screen.height/ 0.5633803f, Screen.width * 1.0f / Screen.height/ 0.5633803f, 1);
    }
}
