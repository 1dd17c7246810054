using UnityEngine;

public class MainCameraTransform : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
        // Copies the fourth sibling's local position and world rotation every frame; needs at
        // least four children under the parent.
        transform.localPosition = transform.parent.GetChild(3).transform.localPosition;
        transform.rotation = transform.parent.GetChild(3).transform.rotation;
	}
}
