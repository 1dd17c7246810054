/*
 * The click handler only writes a short message to the Unity debug log.
 */
using UnityEngine;

public class UIMarketClose : MonoBehaviour {

	void OnClick(){
        UnityEngine.Debug.Log("hha");
	}
}
