/*
 * Keeps the settings screen's own-team flag in step with the team picker by listening to the
 * static teamSelectSuccessfullEvent from Start until OnDestroy.
 */
using UnityEngine;

public class SettingsMenuManager : MonoBehaviour
{
	public UISprite OwnTeamFlag;

	// Use this for initialization
	void Start ()
	{
		OwnTeamSelectionButtonListener.teamSelectSuccessfullEvent += teamSelectSuccessfullEvent;
	}

	private void teamSelectSuccessfullEvent(string teamName) {
		OwnTeamFlag.spriteName = teamName;
	}

	void OnDestroy() {
		Debug.Log ("Removed From Listener");
		OwnTeamSelectionButtonListener.teamSelectSuccessfullEvent -=teamSelectSuccessfullEvent;
	}
}
