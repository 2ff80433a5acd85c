/*
 * Handles the rate-us popup buttons by object name: RateNowButton opens the rating page, closes
 * the popup and records the rating; RateLaterButton just closes it.
 */
using System;
using UnityEngine;

public class RateUsMenuListener : MonoBehaviour
{
	public RateUsMenuListener()
	{
	}

	private void OnClick()
	{
		if (base.gameObject.name.Equals("RateNowButton"))
		{
			Application.OpenURL(AndroidNativeConstants.ratepopubUrl);
			UnityEngine.Object.Destroy(base.transform.root.gameObject);
			AndroidNativeConstants.userHasRatedApp();
		}
		if (base.gameObject.name.Equals("RateLaterButton"))
		{
			UnityEngine.Object.Destroy(base.transform.root.gameObject);
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
