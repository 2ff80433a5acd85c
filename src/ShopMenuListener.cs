/*
 * Shop screen. Each item button opens that item's purchase dialog, or an alert when the item is
 * already owned or ads are already off. Restore subscribes to the restore event and asks the
 * billing manager to refresh store data. The reply then unlocks each item whose product id appears
 * in it.
 */
using UnityEngine;

public class ShopMenuListener : MonoBehaviour
{
	public GameObject goldenShoeButton,perfectSantchButton,removeAdsButton;

	// Use this for initialization
	void Start ()
	{
	
		
	}
	
	public void goldenShoeButtonClicked()
	{
		if(!StoreItemsManagerScript.isGoldenShoeUnlocked()) {
			Object.Instantiate(Resources.Load("SubMenus/GoldenShoeDialog"));
		}else {
			AlertDialogManager.descriptionText = "You have already purchased Golden Shoe...";
			AlertDialogManager.enableCloseButton = true;
			Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
	}
	
	public void perfectSantchButtonClicked()
	{
		if(!StoreItemsManagerScript.isPerfectSnatchUnlocked()) {
			Object.Instantiate(Resources.Load("SubMenus/PerfectSnatchDialog"));
		}else {
			AlertDialogManager.descriptionText = "You have already purchased Perfect Snatch...";
			AlertDialogManager.enableCloseButton = false;
			Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
	}
	
	public void removeAdsButtonClicked()
	{
		if(StoreItemsManagerScript.shouldDisplayAds()) {
			Object.Instantiate(Resources.Load("SubMenus/RemoveAdsDialog"));
		}else {
			AlertDialogManager.descriptionText = "Ads are already disabled";
			AlertDialogManager.enableCloseButton = false;
			Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
	}

	public void restorePurchaseButtonClicked()
	{
		GameBillingManager.itemRestoreSuccessfullEvent+=restoreSuccessfull;
		GameBillingManager.UpdateStoreData();
	}
	
	public void backButtonClicked()
	{
		Object.Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.parent.gameObject);
	}

	/// <summary>
	/// Uses Contains rather than Equals, and the checks are separate ifs, so one string that names
	/// several product ids unlocks each of those items in a single call.
	/// </summary>
	private void restoreSuccessfull(string itemsID) {
		Debug.Log ("restoreSuccessfull -> "+itemsID);
		if(itemsID.Contains("com.welvitro.real.football.worldcup.goldenshoe"))
		{
			StoreItemsManagerScript.unlockGoldenShoe();
		}
		if(itemsID.Contains("com.welvitro.real.football.worldcup.perfectsnatch"))
		{
			StoreItemsManagerScript.unlockPerfectSnatch();
		}
		if(itemsID.Contains("com.welvitro.real.football.worldcup.removeads"))
		{
			StoreItemsManagerScript.turnOffAds();
		}
		if(itemsID.Contains("com.welvitro.real.football.worldcup.unlockalllevels")) {
			LevelSelectionManager.instance.unlockAllItems();
		}
	}

	/// <summary>
	/// Removes the restore handler so a reply that arrives after the screen closes does not reach
	/// it.
	/// </summary>
	void OnDestroy() {
		IOS_StoreKitManagerScript.itemRestoreSuccessfullEvent -= restoreSuccessfull;
		GameBillingManager.itemRestoreSuccessfullEvent -= restoreSuccessfull;
	}
}
