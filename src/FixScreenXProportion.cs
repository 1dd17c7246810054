/*
 * At start, multiplies the local x position by screen aspect over a fixed reference aspect; y and
 * z stay as they were.
 */
using UnityEngine;


public class FixScreenXProportion : MonoBehaviour 
{
	void Start()
    {
        
        float fScreenSProportion = Screen.width * 1.0f/ Screen.height;
        float fClientSProportion = 0.5633803f;
        // A local x of 0 stays 0 whatever the aspect, since the change is a multiplication.
        if (fScreenSProportion != fClientSProportion)
        {
            float strX = this.transform.localPosition.x;
            float changeX = 1f*(fScreenSProportion / fClientSProportion) * strX;
            transform.localPosition = new Vector3(changeX, this.transform.localPosition.y, this.transform.localPosition.z);
        }
    }
	
	
}
