/*
 * Adds 1000 real diamonds once at startup, then on each left mouse press logs the user info
 * service's total, local and real diamond counts, subtracts 500 from the local count, and logs
 * local and real again.
 */
using UnityEngine;

public class DiamondTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
        ServiceFactory.SharedFactory.GetUserInfoService().AddRealDiamondCount(1000);
    }
	
	// Update is called once per frame
	void Update () {
        if(Input.GetMouseButtonDown(0)){
            Debug.LogError("totaldiamond==="+ServiceFactory.SharedFactory.GetUserInfoService().GetDiamondCount());
            Debug.LogError("localdiamond==="+ServiceFactory.SharedFactory.GetUserInfoService().GetLocalDiamondCount());
            Debug.LogError("realdiamond==="+ServiceFactory.SharedFactory.GetUserInfoService().GetRealDiamondCount());
            // Real is logged again after changing only the local count, so the log shows whether a
            // local change also moves the real count.
            ServiceFactory.SharedFactory.GetUserInfoService().AddLocalDiamondCount(-500);
            Debug.LogError("localdiamond22222==="+ServiceFactory.SharedFactory.GetUserInfoService().GetLocalDiamondCount());
            Debug.LogError("realdiamond222222==="+ServiceFactory.SharedFactory.GetUserInfoService().GetRealDiamondCount());
        }
		
	}
}
