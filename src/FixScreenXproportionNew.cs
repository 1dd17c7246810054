/*
 * At start, sets local x to half of a 640-unit width scaled by screen aspect over a fixed
 * reference, minus a fixed offset.
 */
using UnityEngine;


public class FixScreenXproportionNew : MonoBehaviour 
{
    
    
	void Start()
    {
        float objectWidth = 249.5444f/2f;

        float disp = 0.5633803f;
        float proportion = Screen.width * 1.0f / Screen.height;
        
        float minscreenX = 640 * (proportion / disp);
        
        float locx = this.transform.localPosition.x;
        
        // Only at exactly the reference aspect is the existing x kept; otherwise it is replaced,
        // not scaled.
        if (proportion != disp)
        {
            locx = minscreenX/2f - objectWidth;
            
        }
        
        transform.localPosition = new Vector3(locx, this.transform.localPosition.y, this.transform.localPosition.z);
        
    }
	

}
