/*
 * Spins the Spinner object endlessly while a button loads a scene additively in a coroutine, then
 * moves an object from that scene under the first child of MainUIRoot.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class AsyncTest : MonoBehaviour
{

	void Start()
	{
		GameObject spinner = GameObject.Find("Spinner");
		HOTween.To(spinner.transform, 0.2f
			, new TweenParms().Prop("localRotation", Quaternion.Euler(0, 0, 10), true).
			Loops(-1, LoopType.Incremental)
			.Ease(EaseType.Linear));
	}

	void OnGUI()
	{
		if (GUI.Button(new Rect(100, 100, 100, 100), "load"))
		{
			StartCoroutine(loadObject());
		}

		if (GUI.Button(new Rect(300, 100, 100, 100), "test"))
		{
			Debug.Log("a a a ");
		}
	}

	IEnumerator loadObject()
	{
		AsyncOperation async =
			Application.LoadLevelAdditiveAsync("TestAdditiveLoad");
		yield return async;
		Debug.Log("Loading complete");

		// Runs only after the yield completes, when the loaded scene's objects exist for Find to
		// reach.
		GameObject homePage = GameObject.Find("HomePageTest");
		homePage.transform.parent = GameObject.Find("MainUIRoot").transform.GetChild(0);
		homePage.transform.localScale = Vector3.one;
		homePage.transform.localPosition = Vector3.one;
	}
}
