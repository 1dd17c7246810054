/*
 * Shifts this object's own x to 110 at Start on iPad and iPadPro resolutions, keeping y and z;
 * other resolutions keep the prefab position.
 */
using UnityEngine;
public class jinxIpxGender : MonoBehaviour {

    // Use this for initialization
    void Start () {
		if (GameGate.sharedInstance.GetResolutionType == ResolutionType.iPad
			|| GameGate.sharedInstance.GetResolutionType == ResolutionType.iPadPro)
        {
            IPadUI();
        }
	}
    void IPadUI()
    {
        transform.localPosition = new Vector3(110, transform.localPosition.y, transform.localPosition.z);
    }
}
