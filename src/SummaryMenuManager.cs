/*
 * Shows the half-time or end-of-match statistics panel. Awake hides the content and picks the mode
 * from the shared game clock. Start fills the labels from static stats and the main camera's game
 * state, tweens the background in over 2 seconds, then reveals the content at 2.5 seconds, when a
 * rate-us or remove-ads prompt may also open. The continue button either resumes play or opens the
 * match-end menu, and destroys this menu's whole root object either way.
 */
using UnityEngine;


public class SummaryMenuManager : MonoBehaviour
{

	public UILabel title;
	public UILabel name_team1;
	public UILabel name_team2;
	public UILabel pass_team1;
	public UILabel pass_team2;
	public UILabel goals_team1;
	public UILabel goals_team2;
	public UILabel corners_team1;
	public UILabel corners_team2;
	public UILabel attacks_team1;
	public UILabel attacks_team2;

	public UISprite flag_team1;
	public UISprite flag_team2;

	public GameObject content;
	public GameObject background;

	private bool isHalfTime;

	void Awake ()
	{
		content.SetActive (false);
		// A clock below 70 means half time, so 45 gives half time and 90 gives the summary.
		isHalfTime = InGameState_Script.gameTime < 70;
		if (isHalfTime) {
			title.text = "HALF TIME";
			GameObject ui = GameObject.FindGameObjectWithTag ("UI");
			// The ad state changes only if a UI-tagged object exists; a missing one just skips it.
			if (ui != null) {
				AdConstants.currentState = AdConstants.States.OnHalfTime;
				GameObject.FindGameObjectWithTag ("UI").GetComponent <AdManager> ().ChangeState ();
			}
		} else {
			title.text = "SUMMARY";
		}
	}

	void Start ()
	{
		updateData ();

		// Scale on x starts from 0, so the background stretches open sideways while y and z stay
		// at 1.
		iTween.ScaleFrom (background, iTween.Hash ("x", 0, "y", 1, "z", 1, "Time", 2));
		// Waiting 2.5 seconds lets the 2-second tween finish before the labels appear.
		Invoke ("showContent", 2.5f);

	}

	private void updateData ()
	{
		name_team1.text = LevelSelectionManager.instance.selectedOwnCountry;
		name_team2.text = LevelSelectionManager.instance.selectedOponentCountry;
		flag_team1.spriteName = LevelSelectionManager.instance.selectedOwnCountry;
		flag_team2.spriteName = LevelSelectionManager.instance.selectedOponentCountry;
		pass_team1.text = "" + GameStatsScript.ownTeamPasses;
		pass_team2.text = "" + GameStatsScript.otherTeamPasses;
		InGameState_Script currentGameInfoInstance = Camera.main.GetComponent<InGameState_Script> ();
		goals_team1.text = "" + currentGameInfoInstance.score_local;
		goals_team2.text = "" + currentGameInfoInstance.score_visiting;
		corners_team1.text = "" + GameStatsScript.ownTeamCorner;
		corners_team2.text = "" + GameStatsScript.otherTeamCorner;
		attacks_team1.text = "" + GameStatsScript.ownTeamAttacks;
		attacks_team2.text = "" + GameStatsScript.otherTeamAttacks;
	}

	private void showContent ()
	{
		content.SetActive (true);
		displayRateUsDialog ();
	}

	public void continueButtonClicked ()
	{
		if (isHalfTime) {
			// Normal time scale is restored before play resumes.
			Time.timeScale = 1f;
			Camera.main.GetComponent<InGameState_Script> ().setupGameAfterHalfTime ();
			// Destroying the root removes the whole menu hierarchy, not just this object.
			Destroy (gameObject.transform.root.gameObject);
		} else {
			Instantiate (Resources.Load ("SubMenus/MatchEndMenu"));
			Destroy (gameObject.transform.root.gameObject);

		}
	}

	private void displayRateUsDialog ()
	{
		// The prompts appear only at full time with at least one match played. An even match
		// count, such as 4, offers the rating dialog if the user has not rated. An odd count, such
		// as 3, offers ad removal if ads still show.
		if (ControllerScript.totalNumberOfMatchesPlayed () != 0 && !isHalfTime) {
			if (ControllerScript.totalNumberOfMatchesPlayed () % 2 == 0) {
				if (!AndroidNativeConstants.hasUserRatedApp ()) {
					//Show rate us dialog.
					Instantiate (Resources.Load ("SubMenus/RateUsDialog"));
				}
			} else if (StoreItemsManagerScript.shouldDisplayAds ()) {
				//Show buy Ads dialog
				Instantiate (Resources.Load ("SubMenus/RemoveAdsDialog"));
			}
		}

	}


}
