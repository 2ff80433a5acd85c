using UnityEngine;

/// <summary>
/// The same script sits on several objects. What it does is picked by the object's name.
/// </summary>
public class HudScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        if (gameObject.name == "Team1Name")
        {
            gameObject.GetComponent<UILabel>().text = ControllerScript.team1;
        }
        else if (gameObject.name == "Team2Name")
        {
            gameObject.GetComponent<UILabel>().text = ControllerScript.team2;

        }
	}
	
	void OnClick () {
		if(gameObject.name.Equals("PauseButton")){
			PauseMenuCalled();
		}	
	}

    void Update()
    {
        // GetKey stays true on every frame the key is held. The timeScale check in PauseMenuCalled
        // keeps this from opening more menus once time is stopped. Only the pause button's copy of
        // this script answers, so one key press opens one menu.
        if (gameObject.name.Equals("PauseButton") && Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {
            PauseMenuCalled();
        }
    }

	void PauseMenuCalled(){
		// Same steps as the pause handler in HudButtonListener.
		if(Time.timeScale > 0)
		{
			/***AddAdds****/
			Debug.Log(" enter in pasue menu");
			GameObject radar = GameObject.FindGameObjectWithTag("Radar");
            if (radar != null)
            {
                Debug.Log(" enter in radar menu");
                radar.SetActive(false);
            }

            GameObject uiObj = GameObject.FindGameObjectWithTag("UI");
            if (uiObj != null)
            {
                AdConstants.currentState = AdConstants.States.OnPause;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
            }
            /***AddAdds****/
            GameObject.Instantiate(Resources.Load("SubMenus/PauseMenu")); 	
        }
			 
    }
}
