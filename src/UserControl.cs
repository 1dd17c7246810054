/*
 * Shows the player's nickname on child 1 each time the object is enabled. On the icon refresh
 * notification registered in Awake, it sets child 0's texture to the user's downloaded icon.
 */
using UnityEngine;

public class UserControl : MonoBehaviour {

    // Use this for initialization
    void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_RERESH_PLAYER_ICON);
    }

    public void OnEnable()
    {
        transform.GetChild(1).GetComponent<UILabel>().text = ServiceFactory.SharedFactory.GetUserService().GetUserNikeName();
    }

    public void RereshPlayerIcon()
    {
        UITexture texture = transform.GetChild(0).gameObject.GetComponent<UITexture>();
        texture.enabled = true;
        string iconName = ServiceFactory.SharedFactory.GetUserService().GetUserIconName();
		Texture img = ServiceFactory.SharedFactory.GetDownLoadServer().LoadImages(iconName);
		// Falls back to the userIconMoRen resource when LoadImages returns null.
		if(img == null)
			img = Resources.Load("userIconMoRen") as Texture;
        texture.mainTexture = img;
    }
}
