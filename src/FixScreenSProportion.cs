/*
 * At start, multiplies the object's x scale by the screen aspect over 9:16, so a 3:4 screen gives
 * 0.75 / 0.5625, about 1.33 times wider.
 */
using UnityEngine;


public class FixScreenSProportion : MonoBehaviour 
{
	void Start()
    {

        float fScreenSProportion = Screen.width * 1.0f / Screen.height;
        float fClientSProportion = 9.0f / 16.0f;
        if (fScreenSProportion != fClientSProportion)
        {
            float strX = this.transform.localScale.x;
            float changeX = 1f*(fScreenSProportion / fClientSProportion) * strX;
            transform.localScale = new Vector3(changeX, this.transform.localScale.y, this.transform.localScale.z);
        }
    }
}
