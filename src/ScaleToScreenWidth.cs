/*
 * Scales X by screen aspect ratio divided by a fixed constant.
 */
using UnityEngine;

public class ScaleToScreenWidth : MonoBehaviour
{
	void Start () {
		gameObject.transform.localScale=new Vector3(Screen.width*1.0f/Screen.height/0.5633803f,1,1);
	}
}
