/*
 * One script is attached to many settings-screen objects and branches on each object's name. In
 * Start, the toggle objects pick an on or off sprite from the stored setting, the music object
 * also fills the time-factor label, and the flag object shows the own team. On click, a toggle
 * reads its current sprite as its state, flips it, saves the new value and logs an analytics
 * screen. Other names open the reset alert, the team picker, the main menu or external links, or
 * step the time factor.
 */
using UnityEngine;

public class SettingsMenuListener : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		if(name.Equals("FacebookShareButton")) {
			if(ControllerScript.isFacebookSharingEnabled()) {
				gameObject.GetComponent<UISprite>().spriteName = "MusicOnButton";
			}
			else {
				gameObject.GetComponent<UISprite>().spriteName = "MusicOffButton";
			}
		}else if(name.Equals("MusicButton")) {
			if(ControllerScript.isSoundOn()) {
				gameObject.GetComponent<UISprite>().spriteName = "MusicOnButton";
			}
			else {
				gameObject.GetComponent<UISprite>().spriteName = "MusicOffButton";
			}
			// The time-factor label is filled here, and the arrow handlers later parse this text
			// as the current value.
			GameObject.FindGameObjectWithTag("TimeLabel").GetComponent<UILabel>().text = ""+ControllerScript.getGamePlayTimeFactor();
		}else if(name.Equals("CurrentSelectedTeamFlag")) {
			gameObject.GetComponent<UISprite>().spriteName = LevelSelectionManager.instance.selectedOwnCountry;
		}else if(name.Equals("RadarSwitchButton")) {
			if(ControllerScript.isRadarOn()) {
				gameObject.GetComponent<UISprite>().spriteName = "MusicOnButton";
			}
			else {
				gameObject.GetComponent<UISprite>().spriteName = "MusicOffButton";
			}
		}
	}
	
	void OnClick()
	{
		if(name.Equals("7_ResetGameData"))
		{
			AlertDialogManager.AlertDialogConfirmButtonClicked+=AlertDialogConfirmButtonClicked;
			AlertDialogManager.descriptionText = "This will delete all you game progress. Do you want to continue?";
			AlertDialogManager.enableCloseButton = true;
			Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
		if(name.Equals("6_ChangeTeam"))
		{
			// Opens the team picker over this screen; SettingsMenuManager updates the flag when a
			// team is chosen.
			Object.Instantiate(Resources.Load("Menus/SelectTeamMenu"));
		}
		else if(name.Equals("RadarSwitchButton"))
		{
			// The sprite name doubles as the state. The on sprite means the setting is on now, so
			// this click turns it off.
			if(gameObject.GetComponent<UISprite>().spriteName == "MusicOnButton") {
				gameObject.GetComponent<UISprite>().spriteName = "MusicOffButton";
				ControllerScript.toggleRadarOnOff(false);
				GoogleAnalytics.instance.LogScreen("RADAR_OFF");
			}
			else{
				gameObject.GetComponent<UISprite>().spriteName = "MusicOnButton";
				ControllerScript.toggleRadarOnOff(true);
				GoogleAnalytics.instance.LogScreen("RADAR_ON");
			}
		}
		else if(name.Equals("BackButton"))
		{
			Debug.Log ("Close Dialog");
			Object.Instantiate(Resources.Load("Menus/MainMenu"));
			Destroy(transform.root.gameObject);
		}
		else if(name.Equals("FacebookButton"))
		{
			GoogleAnalytics.instance.LogScreen("FACEBOOK_BUTTON_CLICKED");
			Application.OpenURL(AndroidNativeConstants.shareFacebook);
		}
		else if(name.Equals("RateUsButton"))
		{
			GoogleAnalytics.instance.LogScreen("RATE_US_CLICKED");
			Application.OpenURL(AndroidNativeConstants.ratepopubUrl);
		}
		else if(name.Equals("MusicButton"))
		{
			if(gameObject.GetComponent<UISprite>().spriteName == "MusicOnButton") {
				gameObject.GetComponent<UISprite>().spriteName = "MusicOffButton";
				ControllerScript.toggleSoundOnOff(false);
				GoogleAnalytics.instance.LogScreen("MUSIC_OFF");
			}
			else{
				gameObject.GetComponent<UISprite>().spriteName = "MusicOnButton";
				ControllerScript.toggleSoundOnOff(true);
				GoogleAnalytics.instance.LogScreen("MUSIC_ON");
			}
		}else if(name.Equals("FacebookShareButton"))
		{
			if(gameObject.GetComponent<UISprite>().spriteName == "MusicOnButton") {
				gameObject.GetComponent<UISprite>().spriteName = "MusicOffButton";
				// This setting is saved as 0 or 1 rather than as a bool.
				ControllerScript.toggleFacebookSharingOnOff(0);
				GoogleAnalytics.instance.LogScreen("FACEBOOK_SHARING_OFF");
			}
			else{
				gameObject.GetComponent<UISprite>().spriteName = "MusicOnButton";
				ControllerScript.toggleFacebookSharingOnOff(1);
				GoogleAnalytics.instance.LogScreen("FACEBOOK_SHARING_ON");
			}
		}
		else if(name.Equals("RemoveAds"))
		{
			
		}
		else if(name.Equals("RestorePurchases"))
		{
			
		}
		else if(name.Equals("LeaderboardButton"))
		{
			
		}
		else if(name.Equals("LeftArrow"))
		{
			// The label text is the only source of the current factor, and the two arrows keep it
			// between 1 and 5. At 1 the left arrow does nothing, and at 5 the right arrow does
			// nothing.
			UILabel timeLabel = GameObject.FindGameObjectWithTag("TimeLabel").GetComponent<UILabel>();

			int t = int.Parse(timeLabel.text);
			if(t>1) {
				t--;
				ControllerScript.setGamePlayTimeFactor(t);
				timeLabel.text = ""+t;
			}
		}else if(name.Equals("RightArrow"))
		{
			UILabel timeLabel = GameObject.FindGameObjectWithTag("TimeLabel").GetComponent<UILabel>();
			int t = int.Parse(timeLabel.text);
			if(t<5) {
				t++;
				ControllerScript.setGamePlayTimeFactor(t);
				timeLabel.text = ""+t;	
			}
		}
	}

	/// <summary>
	/// Unsubscribes itself after resetting, so a later alert does not run the reset again.
	/// </summary>
	private void AlertDialogConfirmButtonClicked() {
		Debug.Log ("Dialog confirm Button Clicked");
		LevelSelectionManager.instance.resetLevelData();
		AlertDialogManager.AlertDialogConfirmButtonClicked-=AlertDialogConfirmButtonClicked;
	}
	
}
