/*
 * Handles the match HUD's buttons by writing static flags on ControllerScript, the shared state
 * this class reads and sets. Pass, kick and snatch raise action flags. Sprint runs a counter that
 * rises while held and falls more slowly after release. The golden shoe button toggles a mode in
 * which sprint bypasses that counter. Update moves the counter each frame from
 * isSprintButtonPressed, which the sprint button handlers set and clear.
 */
using UnityEngine;

public class HudButtonListener : MonoBehaviour {

	public Sphere sphere;
	public float sprintDuration = 100F;
	/// <summary>
	/// Amount of sprint used, counted up toward sprintDuration while sprinting and back down toward
	/// 0 afterwards; a new sprint can start only at 0 or below.
	/// </summary>
	private float sprintCounter;
	
	/// <summary>
	/// Set only when a sprint starts from a drained counter; cleared on release or once the counter
	/// reaches sprintDuration.
	/// </summary>
	private bool isSprintButtonPressed;
	public UILabel perfectSnatchCounterLabel;
	// Reference to UI
    
    
	public UISlider sprintSlider;
	public UISprite sprintButton;
	public UISprite goldenShoeButton;

	 

    void Start() {

        if (perfectSnatchCounterLabel) {
			perfectSnatchCounterLabel.text = ""+StoreItemsManagerScript.perfectSnatchAvailableCount;
		}
		
		// With perfect snatch unlocked the count is never spent, so the label object is removed
		// after its text was set.
		if(StoreItemsManagerScript.isPerfectSnatchUnlocked() && perfectSnatchCounterLabel != null){
			Destroy(perfectSnatchCounterLabel.gameObject);
		}
		
	}
	
	void Update(){
	
		// Rises 100 units per second, so with the default duration of 100 a held sprint lasts
		// about one second.
		if(sprintCounter <= sprintDuration && isSprintButtonPressed) {
			sprintCounter += 100*Time.deltaTime;
			ControllerScript.sprintEnabled = true;
		}
		
		// Reaching the duration ends the sprint even while the button is still held.
		if(sprintCounter >= sprintDuration) {
			isSprintButtonPressed = false;
		}
		
		// Falls 20 units per second, five times slower than it rises: a full counter of 100 needs
		// about five seconds to reach 0. The last step can take it slightly below 0.
		if(sprintCounter > 0 && !isSprintButtonPressed) {
			sprintCounter -= 20*Time.deltaTime;
			ControllerScript.sprintEnabled = false;
		}
		
		// A counter of half the sprintDuration shows 0.5.
		sprintSlider.value = 1-(sprintCounter/sprintDuration);

    }
	
    public void pauseButtonClicked() {
        if (Time.timeScale > 0) {
            /***AddAdds****/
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

    /*****
	 * 
	 * player buttons event handling
	 * 
	 *****/

    

    public void passButtonPressed() {
		
		
		// Only raises a static flag; nothing in this class clears it, and the release handler does
		// nothing.
		ControllerScript.playerPassEnabled = true;

    }

    public void passButtonReleased() {

    }

    public void kickButtonPressed() {
        Debug.Log("----->>>   kickButtonPressed");
		ControllerScript.playerKickEnabled = true;
    }

    public void kickButtonReleased() {
        Debug.Log("----->>>   kickButtonReleased");
    }

    public void sprintButtonPressed() {
		// With the golden shoe active, sprint follows the button directly and skips the counter.
		if(ControllerScript.playerGoldenShoeEnabled){
			ControllerScript.sprintEnabled = true;
		} else {
			// A counted sprint starts only when a PlayerTeam1 object owns the sphere and the
			// counter has fully drained.
			if(sphere.owner && sphere.owner.gameObject.tag == "PlayerTeam1" && sprintCounter <= 0){
				isSprintButtonPressed = true;
			}
		}
    }

    public void sprintButtonReleased() {
		if(ControllerScript.playerGoldenShoeEnabled){
			ControllerScript.sprintEnabled = false;
		} else {
			isSprintButtonPressed = false;
		}
    }
	
	public void goldenShoeButtonPressed() {
		// The shoe sprite's name serves as the toggle state: normal means off, so a press turns
		// the mode on, or opens GoldenShoeDialog if the shoe isn't unlocked.
		if(goldenShoeButton.spriteName == "goldenShoeNormal") {
			if(StoreItemsManagerScript.isGoldenShoeUnlocked()){
				goldenShoeButton.spriteName = "goldenShoePressed";
				// The UIButton's normal and pressed sprites are changed as well, so the button
				// keeps the new look when pressed.
				goldenShoeButton.gameObject.GetComponent<UIButton>().normalSprite = "goldenShoePressed";
				goldenShoeButton.gameObject.GetComponent<UIButton>().pressedSprite = "goldenShoePressed";
				
				sprintButton.spriteName = "goldenButton";
				sprintButton.gameObject.GetComponent<UIButton>().normalSprite = "goldenButton";
				sprintButton.gameObject.GetComponent<UIButton>().pressedSprite = "goldenButton";
				
				ControllerScript.playerGoldenShoeEnabled = true;
			} else {
				GameObject.Instantiate(Resources.Load("SubMenus/GoldenShoeDialog"));
			}
		} else {
			goldenShoeButton.spriteName = "goldenShoeNormal";
			goldenShoeButton.gameObject.GetComponent<UIButton>().normalSprite = "goldenShoeNormal";
			goldenShoeButton.gameObject.GetComponent<UIButton>().pressedSprite = "goldenShoeNormal";
			
			sprintButton.spriteName = "normalButton";
			sprintButton.gameObject.GetComponent<UIButton>().normalSprite = "normalButton";
			sprintButton.gameObject.GetComponent<UIButton>().pressedSprite = "normalButton";
			
			ControllerScript.playerGoldenShoeEnabled = false;
		}
	}

	
	 

    public void snatchButtonClicked() {
		// Check if sphere's owner is one of the players team
		if(sphere.owner && sphere.owner.gameObject.tag == "PlayerTeam1"){
			return;
		}
		
		// Checking if perfectSnatch is Unlocked from store or not
		if(StoreItemsManagerScript.isPerfectSnatchUnlocked()){
			ControllerScript.playerForceSnatchEnabled = true;
		} else {
			// Without the unlock, each snatch spends one credit: a count of 3 becomes 2 and the
			// label shows 2. At 0 the dialog opens instead.
			if(StoreItemsManagerScript.perfectSnatchAvailableCount > 0) {
				StoreItemsManagerScript.perfectSnatchAvailableCount--;
				if (perfectSnatchCounterLabel) {
					perfectSnatchCounterLabel.text = ""+StoreItemsManagerScript.perfectSnatchAvailableCount;
				}
				ControllerScript.playerForceSnatchEnabled = true;
			}else{
			
				GameObject.Instantiate(Resources.Load("SubMenus/PerfectSnatchDialog"));
			}
		}
		Debug.Log("Enable Snatch");
    }

}
