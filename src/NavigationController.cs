/*
 * Keeps a static reference to the most recently awoken instance. On a page-show notification it
 * activates the direct child whose name matches the requested step's enum name.
 */
using UnityEngine;

/// <summary>
/// 导航: 每个页面是一个子物体, 名字是它的 NavigationStep;
/// 收到 UI_NAVIGATION_PAGE_SHOW 时显示数据里 CURRENT_NAVIGATION_KEY 给的页面, 隐藏其他页面
/// </summary>
public class NavigationController : MonoBehaviour
{
	public const string CURRENT_NAVIGATION_KEY = "CURRENT_NAVIGATION_KEY";

	private static NavigationController current;

	public NavigationStep navigationStep = NavigationStep.HOME_PAGE;

	//当前的导航状态
	public static NavigationController GetCurrentNavigationStatus()
	{
		return current;
	}

	void Awake()
	{
		current = this;
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_NAVIGATION_PAGE_SHOW);
	}

	void UI_NAVIGATION_PAGE_SHOW(Notification notification)
	{
		// If the key is missing or its value is not a NavigationStep, the unboxing cast throws.
		navigationStep = (NavigationStep)notification.data[CURRENT_NAVIGATION_KEY];
		foreach (Transform page in transform)
		{
			// Children whose names match no step are all hidden.
			page.gameObject.SetActive(page.name == navigationStep.ToString());
		}
	}
}
