/*
 * On a successful payment, shows the parent's fourth child and hides this object.
 */
using UnityEngine;

public class JinxMarketNoAds : MonoBehaviour
{
	public void BuyNoAds()
	{
	}
	
	public void PaySuccess(string payType = "")
	{
		transform.parent.GetChild(3).gameObject.SetActive (true);
		gameObject.SetActive(false);
	}
	
	public void PayFail(string payType = "" )
	{

	}

}
