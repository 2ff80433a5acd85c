/*
 * Starts the second half: restores normal time, has the camera's InGameState_Script set up play,
 * and destroys the menu's root object.
 */
using System;
using UnityEngine;

public class HalfTimeMenuListener : MonoBehaviour
{
	public HalfTimeMenuListener()
	{
	}

	private void Start()
	{
	}

	public void startMatchButtonClicked()
	{
		Time.timeScale = 1f;
		Camera.main.GetComponent<InGameState_Script>().setupGameAfterHalfTime();
		UnityEngine.Object.Destroy(base.gameObject.transform.root.gameObject);
		Camera.main.GetComponent<InGameState_Script>().setupGameAfterHalfTime();
	}
}
