/*
 * Copies the main camera's local rotation and position onto this object every frame.
 */
using UnityEngine;
public class CameraRoationManager : MonoBehaviour
{
		
	void Update ()
	{
		transform.localRotation = Camera.main.transform.localRotation;
		transform.localPosition = Camera.main.transform.localPosition;
		
	}
}
