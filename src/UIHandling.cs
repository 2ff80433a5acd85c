/*
 * Draws a debug menu of GUI buttons at four times their default size. The buttons sign in, show
 * leaderboards, request an interstitial and report a fixed score of 300 through components on the
 * object tagged GooglePlayServices. The menu object survives scene loads.
 */
using UnityEngine;
using GooglePlayGames;

public class UIHandling : MonoBehaviour {

	void Awake(){
		DontDestroyOnLoad (this);
	}
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnGUI() {
		GUI.matrix  = Matrix4x4.Scale(new Vector3(4f, 4f, 4f));
		if (GUILayout.Button("Sign In")) {
			GameObject.FindGameObjectWithTag("GooglePlayServices").GetComponent<GooglePlayServicesManager>().OnPlayClicked();
		}
		if (GUILayout.Button("Show  Exact Leaderboard")) {

			GameObject.FindGameObjectWithTag("GooglePlayServices").GetComponent<GooglePlayServicesManager>().ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
		}
		if (GUILayout.Button("Request Intestail")) {
			
			// ShowAds must sit on the same tagged object as GooglePlayServicesManager for this
			// button to work.
			GameObject.FindGameObjectWithTag("GooglePlayServices").GetComponent<ShowAds>().RequestInterstitial();
		}
		if (GUILayout.Button("Show leaderbaord UI ")) {
			
			GameObject.FindGameObjectWithTag("GooglePlayServices").GetComponent<GooglePlayServicesManager>().ShowLeaderboardUI();
		}
		if (GUILayout.Button("Report score 2 ")) {
			
			GameObject.FindGameObjectWithTag("GooglePlayServices").GetComponent<GooglePlayServicesManager>().ReportScore(300,"YOUR_LEADERBOARD_ID");
		}
	}
	public void wearedone(){

	}
}
