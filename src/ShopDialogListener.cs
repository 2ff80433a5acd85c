/*
 * Runs a purchase dialog. It scales the body in from zero over 0.6 s and then sets Time.timeScale
 * to 0, which pauses the game while the dialog is open. The purchase it starts depends on the name
 * of the dialog's instantiated parent, and a success event unlocks the matching item and closes
 * the dialog. OnDestroy sets the time scale back to 1 and drops the event handlers.
 */
using UnityEngine;

public class ShopDialogListener : MonoBehaviour
{
	public GameObject alertBoxBody;

	// Use this for initialization
	void Awake ()
	{
		iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0 , "z" , 0,"Time" ,0.6f));
		// The delay equals the tween length, so time stops only after the open animation has had
		// its time.
		Invoke("pauseGame",0.6f);
	}
	
	void Start ()
	{
	
	}

	private void pauseGame()
	{
		Debug.Log("Pause Game");
		Time.timeScale = 0;
	}
	
	public void closeDialogButtonClicked()
	{
		Destroy(gameObject.transform.parent.gameObject);
	}
	
	public void confirmPurchaseButtonClicked()
	{
		// The names end in "(Clone)" because Unity appends that suffix to instantiated objects.
		if(gameObject.transform.parent.gameObject.name == "PerfectSnatchDialog(Clone)")
		{
			GameBillingManager.itemPurchaseSuccessfullEvent += InappPurchaseSuccessfull;
			GameBillingManager.purchase("com.welvitro.real.football.worldcup.perfectsnatch");
		}else if(gameObject.transform.parent.gameObject.name == "RemoveAdsDialog(Clone)")
		{
			GameBillingManager.itemPurchaseSuccessfullEvent += InappPurchaseSuccessfull;
			GameBillingManager.purchase("com.welvitro.real.football.worldcup.removeads");
		}else if(gameObject.transform.parent.gameObject.name == "GoldenShoeDialog(Clone)")
		{
			GameBillingManager.itemPurchaseSuccessfullEvent += InappPurchaseSuccessfull;
			GameBillingManager.purchase("com.welvitro.real.football.worldcup.goldenshoe");
		}
	}
	
	public void InappPurchaseSuccessfull(string itemKey) {
		Debug.Log ("InAppSuccessfull KEY " + itemKey);
		if(itemKey.Equals( "com.welvitro.real.football.worldcup.goldenshoe" )) {
			StoreItemsManagerScript.unlockGoldenShoe();
		}
		else if(itemKey.Equals( "com.welvitro.real.football.worldcup.removeads" )) {
			StoreItemsManagerScript.turnOffAds();
		}
		else if(itemKey.Equals( "com.welvitro.real.football.worldcup.perfectsnatch")) {
			StoreItemsManagerScript.unlockPerfectSnatch();
		}
		Destroy(gameObject.transform.root.gameObject);
	}
	
	
	void OnDestroy()
	{
		Time.timeScale = 1;
		IOS_StoreKitManagerScript.itemPurchaseSuccessfullEvent-=InappPurchaseSuccessfull;
		GameBillingManager.itemPurchaseSuccessfullEvent -= InappPurchaseSuccessfull;
	}
		
}
