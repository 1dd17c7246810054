/*
 * Turns on this object's UIAnchor component once it starts.
 */
using UnityEngine;


public class ReActiveAnchor : MonoBehaviour
{
	void Start () {
		transform.GetComponent<UIAnchor>().enabled = true;
	}
}
