/*
 * On Start, chooses one layout by the resolution type read from GameGate's shared instance. The
 * iPX, Samsun and Google layouts each set fixed local Y positions for Joker, Label and BUTTON, and
 * scale Joker to 1.2 on every axis. iPad and iPadPro go to an empty method, and other types keep
 * the scene layout.
 */
using UnityEngine;

public class JinxIpxWeiHu : MonoBehaviour
{
	[SerializeField] private GameObject Joker;
	[SerializeField] private GameObject Label;
	[SerializeField] private GameObject BUTTON;


	void Start()
	{
		// Each branch tests for equality, so any one type reaches at most one refresh method.
		if (GameGate.sharedInstance.GetResolutionType == ResolutionType.iPX)
		{
			IPxWeaponUIRefresh();
		}
		else if (GameGate.sharedInstance.GetResolutionType == ResolutionType.iPad ||
					GameGate.sharedInstance.GetResolutionType == ResolutionType.iPadPro)
		{
			IPdWeaponUIRefresh();
		}
		else if (GameGate.sharedInstance.GetResolutionType == ResolutionType.Samsun)
		{
			SamsunWeaponUIRefresh();
		}
		else if (GameGate.sharedInstance.GetResolutionType == ResolutionType.Google)
		{
			GoogleWeaponUIRefresh();
		}
	}

	private void IPxWeaponUIRefresh()
	{
		// Unlike the offset in JinxIpxRoot2, Y is replaced by a fixed value, so the Y set in the
		// scene is ignored while X and Z are kept.
		Joker.transform.localPosition = new Vector3(Joker.transform.localPosition.x,
																-12,
																Joker.transform.localPosition.z);
		// This replaces the whole local scale, so a scene scale of (1, 2, 1) becomes (1.2, 1.2,
		// 1.2).
		Joker.transform.localScale = Vector3.one * 1.2f;
		Label.transform.localPosition = new Vector3(Label.transform.localPosition.x,
															 410,
															 Label.transform.localPosition.z);
		BUTTON.transform.localPosition = new Vector3(BUTTON.transform.localPosition.x,
																 14,
																 BUTTON.transform.localPosition.z);
	}

	private void IPdWeaponUIRefresh()
	{

	}

	private void SamsunWeaponUIRefresh()
	{
		// Same steps as the iPX layout, with Y values of 19, 510 and 70 for Joker, Label and
		// BUTTON.
		Joker.transform.localPosition = new Vector3(Joker.transform.localPosition.x,
			19,
			Joker.transform.localPosition.z);
		Joker.transform.localScale = Vector3.one * 1.2f;
		Label.transform.localPosition = new Vector3(Label.transform.localPosition.x,
			510,
			Label.transform.localPosition.z);
		BUTTON.transform.localPosition = new Vector3(BUTTON.transform.localPosition.x,
			70,
			BUTTON.transform.localPosition.z);
	}

	private void GoogleWeaponUIRefresh()
	{
		// Same steps again, with Y values of 37, 532 and 49.
		Joker.transform.localPosition = new Vector3(Joker.transform.localPosition.x,
			37,
			Joker.transform.localPosition.z);
		Joker.transform.localScale = Vector3.one * 1.2f;
		Label.transform.localPosition = new Vector3(Label.transform.localPosition.x,
			532,
			Label.transform.localPosition.z);
		BUTTON.transform.localPosition = new Vector3(BUTTON.transform.localPosition.x,
			49,
			BUTTON.transform.localPosition.z);
	}
}
