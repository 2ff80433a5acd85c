using UnityEngine;
using System;
using GooglePlayGames;

public class GooglePlayServicesManager : MonoBehaviour {

	private System.Action<bool> mAuthCallback;
	private bool mSigningIn;
	private bool mAuthOnStart = true;

	// Use this for initialization
	void Start () {

		// Records whether sign-in succeeded: the leaderboard and score calls go through only once
		// signed in, and after a failure a later call tries again.
		mAuthCallback = (bool success) => {
			Debug.Log("In Auth callback, success = " + success);
			
			mSigningIn = success;
			if (success) {
			} else {
				Debug.Log("Auth failed!!");
			}
		};

		// The first attempt is silent and shows no UI. OnPlayClicked starts the interactive
		// attempt.
		if (mAuthOnStart) {
			Authorize(true);
		}
	}


	public void OnPlayClicked() {
		Authorize(false);
	}

	private void Authorize(bool silent)
	{
		// Signs in only while not signed in yet.
		if(!mSigningIn){
			Debug.Log("Starting sign-in...");
			PlayGamesPlatform.Instance.Authenticate(mAuthCallback, silent);
		}else{
			Debug.Log("Already started signing in");
		}
	}

	public void ShowLeaderboardUI(string leaderboard){
		if(!mSigningIn){
			Debug.Log("Starting sign-in...");
			PlayGamesPlatform.Instance.Authenticate(mAuthCallback, true);
		}else{
			PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboard);	
		}
	}
	public void ShowLeaderboardUI(){
		if(!mSigningIn){
			Debug.Log("Starting sign-in...");
			PlayGamesPlatform.Instance.Authenticate(mAuthCallback, true);
		}else{
			PlayGamesPlatform.Instance.ShowLeaderboardUI();	
		}
	}
	
	public void ReportScore(long score,string board,string callback){
		// A call that takes the sign-in branch submits no score, and the value is not queued.
		if(!mSigningIn){
			Debug.Log("Starting sign-in...");
			PlayGamesPlatform.Instance.Authenticate(mAuthCallback, true);
		}else{
			PlayGamesPlatform.Instance.ReportScore(score, board, null);
		}		
	}
	public void ReportScore(long score,string board){
		if(!mSigningIn){
			Debug.Log("Starting sign-in...");
			PlayGamesPlatform.Instance.Authenticate(mAuthCallback, true);
		}else{
			PlayGamesPlatform.Instance.ReportScore(score, board, null);
		}
	}
}
