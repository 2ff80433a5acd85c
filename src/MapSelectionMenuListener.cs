/*
 * Drives the continent (map) picker. On wake it opens the own-team picker if no own team is
 * stored, and on start it plays music and styles each map button as open or locked up to the
 * highest unlocked map. A click on an unlocked map stores its number and swaps this menu for the
 * country menu. A click on a locked one shows an alert, and confirming that alert starts an
 * unlock-all purchase. Both handlers are added to static events and removed in OnDestroy, so they
 * do not reach this menu after it is gone.
 */
using UnityEngine;

public class MapSelectionMenuListener : MonoBehaviour
{
	public GameObject mapButtonContainer;

	// Use this for initialization
	void Awake () {
		displayOwnTeamSelectionMenu();
	}
	
	void Start () {
		BackgroundMusicController.instance.play();
		Debug.Log("Start MapSelectionMenuListener");
		activateMapButtonsTill(LevelSelectionManager.instance.highestUnlockedMap());
	}

	/// <summary>
	/// Each numbered handler passes a fixed continent index, and that index must match the button's
	/// child position in mapButtonContainer, because activateMapButtonsTill styles children by
	/// position.
	/// </summary>
	public void zeroButtonClicked()
	{
		openTeamSelectionMenuForContinent(0);
	}
	
	public void oneButtonClicked()
	{
		openTeamSelectionMenuForContinent(1);		
	}
	
	public void twoButtonClicked()
	{
		openTeamSelectionMenuForContinent(2);
		
	}
	
	public void threeButtonClicked()
	{
		openTeamSelectionMenuForContinent(3);
		
	}
	
	public void fourButtonClicked()
	{
		openTeamSelectionMenuForContinent(4);
		
	}
	
	public void fiveButtonClicked()
	{
		openTeamSelectionMenuForContinent(5);
		
	}
	
	public void backButtonClicked()
	{
		Object.Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.root.gameObject);
	}
	
	/// <summary>
	/// Child i counts as open when i &lt;= maxUnlockMap and gets sprite "i", otherwise "i_locked".
	/// With maxUnlockMap 2 and six children, children 0–2 show 0, 1 and 2, and children 3–5 show
	/// 3_locked to 5_locked. The child at maxUnlockMap then pulses in scale, so maxUnlockMap must
	/// be a valid child index.
	/// </summary>
	private void activateMapButtonsTill(int maxUnlockMap)
	{
		for(int i=0;i<mapButtonContainer.transform.childCount;i++)
		{
			if(i <= maxUnlockMap)
			{
				mapButtonContainer.transform.GetChild(i).gameObject.GetComponent<UIButton>().normalSprite = ""+i;
				mapButtonContainer.transform.GetChild(i).gameObject.GetComponent<UIButton>().pressedSprite = ""+i;
			}
			else {
				mapButtonContainer.transform.GetChild(i).gameObject.GetComponent<UIButton>().normalSprite = (i+"_locked");
				mapButtonContainer.transform.GetChild(i).gameObject.GetComponent<UIButton>().pressedSprite = (i+"_locked");
			}
		}

		GameObject btn = mapButtonContainer.transform.GetChild(maxUnlockMap).gameObject;


		iTween.ScaleTo( btn, iTween.Hash(
			"x",0.93f,
			"y",0.93f,
			"z",0.93f,
			"Time" ,2.0f,
			"LoopType" ,"loop"));
	}
	
	/// <summary>
	/// The unlock limit is checked again on each click, so a locked continent's button still takes
	/// clicks but only leads to the alert.
	/// </summary>
	private void openTeamSelectionMenuForContinent(int continentNumber)
	{
		if(continentNumber <= LevelSelectionManager.instance.highestUnlockedMap()) {
			LevelSelectionManager.instance.selectedMapNumber = continentNumber;
			Object.Instantiate(Resources.Load("Menus/CountrySelectionMenu"));
			Destroy(transform.root.gameObject);
		}
		else {
			Debug.Log("Locked");
			AlertDialogManager.AlertDialogConfirmButtonClicked+=AlertDialogConfirmButtonClicked;
			AlertDialogManager.descriptionText = "**Unlock All** Get the item and You can play in any reigon you want...";
			AlertDialogManager.enableCloseButton = true;
			Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
	}

	private void displayOwnTeamSelectionMenu() {
		if(LevelSelectionManager.instance.selectedOwnCountry == string.Empty){
			Object.Instantiate(Resources.Load("Menus/SelectTeamMenu"));
		}
	}
	
	private void AlertDialogConfirmButtonClicked() {
		Debug.Log ("Initiate Purchase");
		GameBillingManager.itemPurchaseSuccessfullEvent += InappPurchaseSuccessfull;
		GameBillingManager.purchase("com.welvitro.real.football.worldcup.unlockalllevels");
	}
	
	/// <summary>
	/// Only the unlock-all item acts here. After unlocking, buttons 0 to 5 are restyled as open.
	/// </summary>
	public void InappPurchaseSuccessfull(string itemKey) {
		if(itemKey.Equals( "com.welvitro.real.football.worldcup.unlockalllevels" )) {
			Debug.Log ("InAppSuccessfull KEY " + itemKey);
			LevelSelectionManager.instance.unlockAllItems();
			activateMapButtonsTill(5);
		}
	}

	/// <summary>
	/// Drops the alert and purchase handlers so static events stop calling into a destroyed menu.
	/// </summary>
	void OnDestroy()
	{
		Debug.Log ("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked-=AlertDialogConfirmButtonClicked;
		IOS_StoreKitManagerScript.itemPurchaseSuccessfullEvent-=InappPurchaseSuccessfull;
		GameBillingManager.itemPurchaseSuccessfullEvent -= InappPurchaseSuccessfull;
	}
}
