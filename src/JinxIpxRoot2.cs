/*
 * On Start, reads the resolution type from GameGate's shared instance and, for Samsun, iPX or
 * Google, moves five serialized UI objects up by 60 units in local Y while keeping their X and Z.
 * iPad and iPadPro go to a method with an empty body, and any other type leaves the scene layout
 * as it is.
 */
using UnityEngine;

public class JinxIpxRoot2 : MonoBehaviour
{
	/// <summary>
	/// All five references must be assigned in the inspector, or ipxUirefresh throws a
	/// NullReferenceException on the first unassigned one.
	/// </summary>
	[SerializeField] private GameObject Adcoins;
	[SerializeField] private GameObject EventTips;
	[SerializeField] private GameObject EventTick;
	[SerializeField] private GameObject BuyStrength;
	[SerializeField] private GameObject Email;

	void Start()
	{
		if (GameGate.sharedInstance.GetResolutionType == ResolutionType.Samsun ||
			 GameGate.sharedInstance.GetResolutionType == ResolutionType.iPX ||
			 GameGate.sharedInstance.GetResolutionType == ResolutionType.Google)
		{
			ipxUirefresh();
		}

		else if (GameGate.sharedInstance.GetResolutionType == ResolutionType.iPad ||
				  GameGate.sharedInstance.GetResolutionType == ResolutionType.iPadPro)
		{
			ipdUirefresh();
		}
	}

	private void ipxUirefresh()
	{
		// The shift adds to the position set in the scene rather than replacing it, so a local Y
		// of -500 becomes -440.
		Adcoins.transform.localPosition = new Vector3(Adcoins.transform.localPosition.x,
																	 Adcoins.transform.localPosition.y + 60,
																	 Adcoins.transform.localPosition.z);
		EventTips.transform.localPosition = new Vector3(EventTips.transform.localPosition.x,
																   EventTips.transform.localPosition.y + 60,
																   EventTips.transform.localPosition.z);
		EventTick.transform.localPosition = new Vector3(EventTick.transform.localPosition.x,
																  EventTick.transform.localPosition.y + 60,
																  EventTick.transform.localPosition.z);
		BuyStrength.transform.localPosition = new Vector3(BuyStrength.transform.localPosition.x,
																  BuyStrength.transform.localPosition.y + 60,
																  BuyStrength.transform.localPosition.z);
		Email.transform.localPosition = new Vector3(Email.transform.localPosition.x,
																  Email.transform.localPosition.y + 60,
																  Email.transform.localPosition.z);
	}

	private void ipdUirefresh()
	{

	}
}
