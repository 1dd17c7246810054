/*
 * Adjusts the loading screen's layout once, at Start, by the resolution type that
 * GameGate.sharedInstance reports. iPad and iPadPro widen the four bar sprites and the labels
 * under Tips. iPX, Google and Samsun move Tips and TongJi down and enlarge TongJi. Any other type
 * keeps the layout as set in the scene.
 */
using UnityEngine;

public class JinXIpxLoading : MonoBehaviour {

    [SerializeField]
    private GameObject TongJi;
    [SerializeField]
    private GameObject Tips;
    [SerializeField]
    private UISprite RED;
    [SerializeField]
    private UISprite RED2;
    [SerializeField]
    private UISprite white;
    [SerializeField]
    private UISprite white2;
	void Start () 
    {
        // The branches exclude each other, so at most one refresh runs.
        if (GameGate.sharedInstance.GetResolutionType == ResolutionType.iPad ||
            GameGate.sharedInstance.GetResolutionType == ResolutionType.iPadPro ) {
            IPdUIRefresh();
        } else if (GameGate.sharedInstance.GetResolutionType == ResolutionType.iPX) {
			IPxUIRefresh();
		} else if (GameGate.sharedInstance.GetResolutionType == ResolutionType.Google) {
			GoogleUIRefresh ();
		} else if (GameGate.sharedInstance.GetResolutionType == ResolutionType.Samsun) {
			SamsunHomeUIRefresh ();
		}
	}

	/// <summary>
	/// ipx适配
	/// </summary>
	private void IPxUIRefresh()
	{
		// Only y changes, to -82; x and z are copied back so their scene values stay.
		Tips.transform.localPosition = new Vector3 (Tips.transform.localPosition.x, -82.0f, Tips.transform.localPosition.z);
		TongJi.transform.localPosition = new Vector3 (TongJi.transform.localPosition.x,-590, TongJi.transform.localPosition.z);

		TongJi.transform.localScale = new Vector3 (1.2f,-1.2f,1.2f);
	}
	/// <summary>
	/// google适配
	/// </summary>
	private void GoogleUIRefresh()
	{
		// Same values as IPxUIRefresh, so these devices share one layout.
		Tips.transform.localPosition = new Vector3 (Tips.transform.localPosition.x, -82.0f, Tips.transform.localPosition.z);
		TongJi.transform.localPosition = new Vector3 (TongJi.transform.localPosition.x, -590, TongJi.transform.localPosition.z);
		
		TongJi.transform.localScale = new Vector3 (1.2f, -1.2f, 1.2f);
	}
	private void SamsunHomeUIRefresh()
	{
		Tips.transform.localPosition = new Vector3 (Tips.transform.localPosition.x, -82.0f, Tips.transform.localPosition.z);
		TongJi.transform.localPosition = new Vector3 (TongJi.transform.localPosition.x, -590, TongJi.transform.localPosition.z);
		
		TongJi.transform.localScale = new Vector3 (1.2f, -1.2f, 1.2f);
	}

    /// <summary>
    /// IPd机型
    /// </summary>
    private void IPdUIRefresh()
    {
        // On iPad only x is set, to -106, keeping the scene's y.
        Tips.transform.localPosition = new Vector3(-106.0f, Tips.transform.localPosition.y, Tips.transform.localPosition.z);
        // All four sprites get the same width of 850 so the red and white bars stay matched.
        RED.width = 850;
        white.width = 850;

        RED2.width = 850;
        white2.width = 850;
        SetIPdUiLabelSize();
    }

    /// <summary>
    /// 因为背景被拉伸，所以loading里面的component也要拉伸，要不然有的挡住了
    /// </summary>
    private void SetIPdUiLabelSize()
    {
        // By default GetComponentsInChildren also returns a UILabel on Tips itself and skips
        // inactive children, so labels activated later keep their old width.
        UILabel[] tempUILableArray = Tips.GetComponentsInChildren<UILabel>();
        for (int ind = 0; ind < tempUILableArray.Length; ind++)
        {
            tempUILableArray[ind].width = 620;
        }
    }

}
