/*
 * Shows the pairing screen before a match, with names and flags of the own team and the opponent
 * read from LevelSelectionManager. The static type chooses the flow. A quick match draws a random
 * opponent from continent 5 and sets the stored map and country numbers to -1. If no own team
 * exists yet, it opens the team picker and updates both sides once a team is chosen. Level play
 * shows the stored pair unchanged. Back returns to the menu that matches the type, and Start
 * leaves for gameplay.
 */
using UnityEngine;

public class MatchTitleMenuListener : MonoBehaviour
{
	public enum MatchType {
		PLAY_LEVELS,
		QUICK_MATCH	
	}

	/// <summary>
	/// Static and read in Awake, so it must be set before this menu is instantiated.
	/// </summary>
	public static MatchType type;

	public UILabel team1Name,team2Name;
	public UISprite team1Flag,team2Flag;

	// Use this for initialization
	void Awake ()
	{
		if(type == MatchType.QUICK_MATCH)
		{
			selectRandomnTeamForQuickMatch();
			displayOwnTeamSelectionMenu();
			LevelSelectionManager.instance.selectedMapNumber = -1;
			LevelSelectionManager.instance.selectedCountryNumber = -1;
		}
		team1Name.text = LevelSelectionManager.instance.selectedOwnCountry;
		team2Name.text = LevelSelectionManager.instance.selectedOponentCountry;
		team1Flag.spriteName = LevelSelectionManager.instance.selectedOwnCountry;
		team2Flag.spriteName = LevelSelectionManager.instance.selectedOponentCountry;
	}
	
	public void backButtonClicked()
	{
		if(type == MatchType.QUICK_MATCH) {
			Object.Instantiate(Resources.Load("Menus/MainMenu"));
		}else if(type == MatchType.PLAY_LEVELS) {
			Object.Instantiate(Resources.Load("Menus/CountrySelectionMenu"));
		}
		Destroy(transform.root.gameObject);
	}
	
	public void startMatchButtonClicked()
	{
		Debug.Log ("--->>>> "+LevelSelectionManager.instance.selectedOponentCountry);
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if(ui!=null)
		{
			// The ad state is switched to playing only when a UI-tagged object exists; the
			// gameplay scene loads either way.
			AdConstants.currentState = AdConstants.States.OnPlaying;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState(); 
		}	
		ControllerScript.LoadGamePlayScene();
	}

	/// <summary>
	/// Random.Range with ints excludes its upper bound, so idx falls in [0, Length). If the drawn
	/// team equals the own country, the method calls itself again until it draws a different one.
	/// </summary>
	private void selectRandomnTeamForQuickMatch() {
		string[] teams = LevelSelectionManager.instance.teamsForContinent(5);
		int idx = Random.Range(0,teams.Length);
		string countryName = teams[idx];
		Debug.Log ("Random-> "+countryName+" Own-> "+LevelSelectionManager.instance.selectedOwnCountry);
		if(countryName.Equals(LevelSelectionManager.instance.selectedOwnCountry)){
			selectRandomnTeamForQuickMatch();
		}else {
			LevelSelectionManager.instance.selectedOponentCountry = countryName;
		}
	}

	private void displayOwnTeamSelectionMenu() {
		if(LevelSelectionManager.instance.selectedOwnCountry == string.Empty){
			Object.Instantiate(Resources.Load("Menus/SelectTeamMenu"));
			OwnTeamSelectionButtonListener.teamSelectSuccessfullEvent += teamSelectSuccessfullEvent;
		}
	}

	/// <summary>
	/// Fills the left side with the picked team, then redraws the opponent until it differs from
	/// that team, and only then shows the right side.
	/// </summary>
	private void teamSelectSuccessfullEvent(string teamName) {
		team1Flag.spriteName = teamName;
		team1Name.text = teamName;
		// The opponent was drawn before the own team was chosen.
		while(teamName.Equals(LevelSelectionManager.instance.selectedOponentCountry)) {
			selectRandomnTeamForQuickMatch();
		}
		team2Name.text = LevelSelectionManager.instance.selectedOponentCountry;
		team2Flag.spriteName = LevelSelectionManager.instance.selectedOponentCountry;
	}

	void OnDestroy() {
		Debug.Log ("Removed From Listener");
		OwnTeamSelectionButtonListener.teamSelectSuccessfullEvent -=teamSelectSuccessfullEvent;
	}
}
