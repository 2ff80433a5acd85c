/*
 * One script serves several menu buttons, and each GameObject's name picks what it does. Arrow
 * buttons step the team for slot 1 or 2. The start button starts the music when it loads, and on
 * click it logs analytics and loads gameplay if the two teams differ. The back button returns to
 * the main menu.
 */
using UnityEngine;

public class TeamSelectionMenuListener : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{

		// The name check keeps the buttons that share this script from starting the music.
		if (gameObject.name.Equals ("StartButton")) {
			//Start BG Music
			BackgroundMusicController.instance.play ();
		}

	}

	void OnClick ()
	{
	
		if (gameObject.name.Equals ("DownArrow_1")) {
		
			TeamSelectionManager.instance.selectNextTeam (1);
			Debug.Log (ControllerScript.team1);
		} else if (gameObject.name.Equals ("DownArrow_2")) {

			TeamSelectionManager.instance.selectNextTeam (2);
			Debug.Log (ControllerScript.team2);
		
		} else if (gameObject.name.Equals ("UpArrow_1")) {
		
			TeamSelectionManager.instance.selectPreviousTeam (1);
			Debug.Log (ControllerScript.team1);
		
		} else if (gameObject.name.Equals ("UpArrow_2")) {

			TeamSelectionManager.instance.selectPreviousTeam (2);
			Debug.Log (ControllerScript.team2);
	
		} else if (gameObject.name.Equals ("StartButton")) {
			//Log GA
			if (ControllerScript.isTorunament) {
				// The analytics event is logged before validation, so it fires even when the start
				// is rejected.
				GoogleAnalytics.instance.LogScreen ("START_TOURNAMENT");
			} else {
				GoogleAnalytics.instance.LogScreen ("START_QUICK_MATCH");
			}
			//Check Validation:
			if (ControllerScript.team2.Equals (ControllerScript.team1)) {
				// When both sides hold the same team, nothing loads; it is only logged.
				Debug.Log ("Choose Different teams");
			} else {
				//Start Game:
				Debug.Log ("Start Match " + ControllerScript.team1 + " vs " + ControllerScript.team2);
				ControllerScript.LoadGamePlayScene ();
			}
		} else if (gameObject.name.Equals ("BackButton")) {
			Application.LoadLevel ("MainMenuScene");
		}
	}
}
