using UnityEngine;

public class jinxipxGender : MonoBehaviour
{


    void Start()
    {
        // Only the two tablet resolution types trigger the alternate layout.
        if (GameGate.sharedInstance.GetResolutionType == ResolutionType.iPad ||
            GameGate.sharedInstance.GetResolutionType == ResolutionType.iPadPro)
        {
            IPadUI();
        }
    }


    void IPadUI()
    {


    }

}
