/*
 * Runs the main menu. It animates the featured button, tells the ad manager on the "UI" object
 * which state to enter, and changes menu by instantiating a prefab and destroying this menu's
 * root. AdConstants.isfirstTime decides whether the OnBecomeActive or the OnMainMenu ad state is
 * reported.
 */
using UnityEngine;

public class MainMenuListener : MonoBehaviour {

	public GameObject featuredGameButton;

	void Start () {
		// Scales the button up from zero to its set size over 2 seconds.
		iTween.ScaleFrom(featuredGameButton, iTween.Hash("y", 0,"x", 0, "Time", 2));
		GameObject go = GameObject.FindGameObjectWithTag("UI");
	    if(go != null) 
	    {
			// The flag is cleared at once, so OnBecomeActive is sent only on the first Start while
			// the static keeps its value.
			if (AdConstants.isfirstTime == true) {
				AdConstants.isfirstTime = false;
				AdConstants.currentState = AdConstants.States.OnBecomeActive;
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
				if(AndroidNativeConstants.getEmail == 1)
				{
				}
			} else {
				AdConstants.currentState = AdConstants.States.OnMainMenu;
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
			}
	    }
		BackgroundMusicController.instance.play();
	} 

	void Update () {
		// Escape, which is also the Android back key, quits the application through RateUsDialog.
		if(Input.GetKeyDown(KeyCode.Escape)){
			RateUsDialog();
		}
	}



	#region Actions
	public void RateUsButtonClicked ()
	{
		AndroidNativeConstants.userHasRatedApp();
		UnityEngine.Application.OpenURL(AndroidNativeConstants.ratepopubUrl);
	}

	public void PlayLevelsButtonClicked ()
	{		
		Instantiate(Resources.Load("Menus/MapSelectionMenu"));
		// Destroying the root removes the whole menu, and the new prefab instance takes its place.
		Destroy(transform.root.gameObject);
	}

	public void ShopButtonClicked ()
	{		
		Instantiate(Resources.Load("Menus/ShopMenu"));
		Destroy(transform.root.gameObject);
	}

	public void QuickPlayButtonClicked ()
	{		
		MatchTitleMenuListener.type = MatchTitleMenuListener.MatchType.QUICK_MATCH;
		Instantiate(Resources.Load("Menus/MatchTitleMenu"));
		Destroy(transform.root.gameObject);
	}

	public void MoreGamesButtonClicked ()
	{		
		GameObject go = GameObject.FindGameObjectWithTag("UI");
	    if(go != null) 
	    {
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			go.GetComponent<AdManager>().ChangeState();
	    }
	}

	public void SettingsButtonClicked ()
	{		
		Instantiate(Resources.Load("Menus/SettingsMenu"));
		Destroy(transform.root.gameObject);
	}

	public void FacebookButtonClicked()
	{
		AndroidNativeConstants.OpenFacebookPage();
	}
	
	void OnClick () {
		// Which action runs depends on the object's name; any other name does nothing on click.
		if(gameObject.name.Equals("Tournament"))
		{
			// The flag is set before the scene loads; MenuManager clears it when the menus start
			// again.
			ControllerScript.isTorunament = true;
	        Application.LoadLevel("TeamSelectionScene");
		}
		else if(gameObject.name.Equals("ChangeStadium"))
		{
			Instantiate(Resources.Load("Menus/StadiumSelectMenu"));
			Destroy(transform.root.gameObject);
		}
	}

	public void RateUsDialog()
	{
		Application.Quit();
	}

	public void LeaderboardButtonClicked()
	{
		Debug.Log(this);
		GameObject googlePlayServices = GameObject.FindGameObjectWithTag("GooglePlayServices");
		googlePlayServices.GetComponent<GooglePlayServicesManager>().ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
	}

	public void FeaturedGameButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.bulky.sport.play.real.euro.cup");
	}
	#endregion Actions
}
