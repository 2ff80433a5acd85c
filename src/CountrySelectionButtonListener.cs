/*
 * Handles a tap on one country flag. The parent's name gives the country index and the object's
 * own name gives the team code. An unlocked pick other than the player's own team opens the match
 * title menu, the own team shows an alert with no close button, and a locked pick shows an alert
 * whose OK starts the unlock-all purchase. A successful purchase is passed on to the menu object
 * tagged "MenuListener".
 */
using UnityEngine;

public class CountrySelectionButtonListener : MonoBehaviour {
	
	void Start ()
	{
	}
	void OnClick () {
		// The parent's name must parse as an integer or int.Parse throws; for example, index 3
		// with highest unlocked 2 takes the locked branch.
		LevelSelectionManager.instance.selectedCountryNumber = int.Parse(transform.parent.name);
		if(LevelSelectionManager.instance.selectedCountryNumber <= LevelSelectionManager.instance.highestUnlockedCountryForMap(LevelSelectionManager.instance.selectedMapNumber))
		{	
			LevelSelectionManager.instance.selectedOponentCountry = gameObject.name;
			
			if(LevelSelectionManager.instance.selectedOponentCountry.Equals(LevelSelectionManager.instance.selectedOwnCountry))
			{
				AlertDialogManager.descriptionText = "You cannot play match with your own team, Please select a different team for this match...";
				AlertDialogManager.enableCloseButton = false;
				Instantiate(Resources.Load("SubMenus/AlertDialog"));
			}
			else
			{
				MatchTitleMenuListener.type = MatchTitleMenuListener.MatchType.PLAY_LEVELS;
				Instantiate(Resources.Load("Menus/MatchTitleMenu"));
				Destroy(transform.root.gameObject);
			}
		}
		else
		{
			Debug.Log("LOCKED");
			// The handler is added before the dialog is instantiated, and the dialog's OK runs it
			// once and then clears the list.
			AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
			AlertDialogManager.descriptionText = "**Unlock All** Get the item and You can play with all 32 teams of World...";
			AlertDialogManager.enableCloseButton = true;
			Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
	}
	
	void AlertDialogConfirmButtonClicked ()
	{
		Debug.Log("Initiate Purchase");
		// The purchase handler is added only once buying starts; OnDestroy removes it again.
		GameBillingManager.itemPurchaseSuccessfullEvent += InappPurchaseSuccessfull;
		GameBillingManager.purchase("com.welvitro.real.football.worldcup.unlockalllevels");
	}

	public void InappPurchaseSuccessfull (string itemKey)
	{
		GameObject MenuListener = GameObject.FindGameObjectWithTag("MenuListener");
		MenuListener.GetComponent<CountrySelectionMenuListener>().InappPurchaseSuccessfull(itemKey);
	}

	void OnDestroy ()
	{
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		IOS_StoreKitManagerScript.itemPurchaseSuccessfullEvent -= InappPurchaseSuccessfull;
		GameBillingManager.itemPurchaseSuccessfullEvent -= InappPurchaseSuccessfull;
	}
}
