/*
 * Toggles scenery on notifications registered in Start, split by isGameobjectInGround: ground
 * objects only toggle their first child, so the object itself stays active, while the others
 * toggle their whole GameObject. Hiding a ground object also clears the fever manager's startRay
 * flag.
 */
using UnityEngine;

public class HideGameobject : MonoBehaviour {

	public bool isGameobjectInGround = true; 
	/// <summary>
	/// Never changed in this class, so every isRayUsed check passes.
	/// </summary>
	private bool isRayUsed = true; 
	// Use this for initialization
	void Start () {
        NotificationCenter.DefaultCenter.AddObserver(this, JinXNotificationConstant.HIDE_GAMEOBJECT_IN_FEVER);
        NotificationCenter.DefaultCenter.AddObserver(this, JinXNotificationConstant.SHOW_GAMEOBJECT_IN_FEVER);
		
		NotificationCenter.DefaultCenter.AddObserver(this, JinXNotificationConstant.HIDE_GAMEOBJECT_IN_GROUND);
		NotificationCenter.DefaultCenter.AddObserver(this, JinXNotificationConstant.SHOW_GAMEOBJECT_IN_GROUND);

	}

	void HideGroundGameobject()
	{
		if(isGameobjectInGround)
		{
            if (isRayUsed && Player.sharedPlayer().feverModeManager.startRay)
			{
				// Only cleared here; nothing in this class sets it back to true.
				Player.sharedPlayer().feverModeManager.startRay = false;
			}

			transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	
	void ShowGroundGameobject()
	{		
		if(isGameobjectInGround)
		{
			transform.GetChild(0).gameObject.SetActive(true);
		}
	}
	
	void HideFeverGameobject()
	{		
		if(!isGameobjectInGround)
		{
			gameObject.SetActive(false);
		}	
	}
	
	void ShowFeverGameobject()
	{		
		if(!isGameobjectInGround)
		{
			gameObject.SetActive(true);
		}	
	}
	
	/// <summary>
	/// Public counterparts for direct callers; they toggle the first child whatever
	/// isGameobjectInGround is.
	/// </summary>
	public void HideGameObject()
	{
		if(isRayUsed)
		{
			transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	
	public void ShowGameObject()
	{
		if(isRayUsed)
		{
			transform.GetChild(0).gameObject.SetActive(true);
		}
	}



}
