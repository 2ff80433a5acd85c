/*
 * Handles a click on one team button in the team picker, using the GameObject's own name as the
 * team name. With no own team stored it confirms at once. Otherwise it first shows an alert, and
 * on confirm it resets level data before confirming. Confirming raises the static
 * teamSelectSuccessfullEvent, stores the team and destroys the whole picker.
 */
using UnityEngine;

public class OwnTeamSelectionButtonListener : MonoBehaviour
{
	public delegate void SuccessfullTeamSelectEvent(string teamName);
	public static event SuccessfullTeamSelectEvent teamSelectSuccessfullEvent;

	void OnClick()
	{
		if(LevelSelectionManager.instance.selectedOwnCountry == string.Empty)
		{
			confirmTeamSelectionAndGoBack();
		}else {
			AlertDialogManager.AlertDialogConfirmButtonClicked+=AlertDialogConfirmButtonClicked;
			AlertDialogManager.descriptionText = "You are going to select new team, this will delete all your game data";
			AlertDialogManager.enableCloseButton = true;
			Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
	}

	private void AlertDialogConfirmButtonClicked() {
		Debug.Log ("onclick Event recieved in button listener");
		resetGameData();
		confirmTeamSelectionAndGoBack();
	}

	private void confirmTeamSelectionAndGoBack() {

		// The event fires before the team is stored, so listeners that read selectedOwnCountry
		// still see the previous value.
		if(teamSelectSuccessfullEvent!=null){
			teamSelectSuccessfullEvent(gameObject.name);
		}
		
		LevelSelectionManager.instance.selectedOwnCountry = gameObject.name;
		LevelSelectionManager.instance.setSelectedOwnTeam(gameObject.name);

		Destroy(gameObject.transform.root.gameObject);
	}

	private void resetGameData() {
		LevelSelectionManager.instance.resetLevelData();
	}

	void OnDestroy()
	{
		Debug.Log ("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}
}
