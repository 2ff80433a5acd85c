/*
 * Walks the shop: the purchase dialogs, the already-bought alerts, restore, and the billing path.
 * GameBillingManager.markPaid makes a product's purchase go through, while unpaid ones log not
 * paid. Paid unlock-all is checked from a locked map, from a locked country and from a restore.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	[Fact]
	public void ShopOpensEachDialogOrSaysAlreadyBoughtAndRestoresNothing()
	{
		Boot();
		Do("click ShopButton", "click GoldenShoeButton");
		Assert.True(Shown("GoldenShoeDialog(Clone)"));
		Do("click CloseButton", "click PerfectSnatchButton");
		Assert.True(Shown("PerfectSnatchDialog(Clone)"));
		Do("click CloseButton", "click RemoveAdsButton");
		Assert.True(Shown("RemoveAdsDialog(Clone)"));
		Do("click CloseButton");

		// Once an item is owned, its button opens an OK-only alert instead of its dialog.
		StoreItemsManagerScript.unlockPerfectSnatch();
		StoreItemsManagerScript.turnOffAds();
		Do("click PerfectSnatchButton");
		Assert.Equal("You have already purchased Perfect Snatch...", Label("Description"));
		Assert.False(Shown("AlertDialog(Clone)/Body/CloseButton"));
		Do("click OkButton", "click RemoveAdsButton");
		Assert.Equal("Ads are already disabled", Label("Description"));
		Do("click OkButton");
		// Restore with nothing bought leaves Golden Shoe locked.
		Assert.Contains("[billing] restore: no item", Do("click RestorePurchasesButton"));
		Assert.False(StoreItemsManagerScript.isGoldenShoeUnlocked());
		Do("click Shop/BackButton");
		Assert.True(Shown("MainMenu(Clone)"));
	}

	[Fact]
	public void PurchaseDialogPausesAndBillingRefusesUntilAnItemIsPaid()
	{
		Boot();
		// An open purchase dialog holds the time scale at 0, and a refused purchase keeps the
		// dialog open. Closing it restores 1.
		Do("click ShopButton", "click PerfectSnatchButton", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("[billing] purchase " + AndroidNativeConstants.INAPPKEY_PERFECT_SNATCH + ": not paid", Do("click BuyButton"));
		Assert.False(StoreItemsManagerScript.isPerfectSnatchUnlocked());
		Assert.True(Shown("PerfectSnatchDialog(Clone)"));
		Do("click CloseButton");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PerfectSnatchDialog(Clone)"));

		// A paid ad-removal purchase turns ads off, closes its dialog and restores time.
		GameBillingManager.markPaid(AndroidNativeConstants.INAPPKEY_REMOVEADS);
		Do("click RemoveAdsButton", "click BuyButton");
		Assert.False(StoreItemsManagerScript.shouldDisplayAds());
		Assert.False(Shown("RemoveAdsDialog(Clone)"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PaidUnlockAllOpensEveryMapAndCountryWithThreeStars()
	{
		Boot();
		GameBillingManager.markPaid(AndroidNativeConstants.INAPPKEY_UNLOCK_ALL);
		// Unlock-all opens every map up to 5 and gives countries such as GRE three stars.
		Do("click PlayLevelsButton", "click Map4", "click OkButton");
		Assert.Equal("5", Button("Map5"));
		Assert.Equal(5, Levels.highestUnlockedMap());
		Assert.Equal(3, Levels.getStarsForCountry("GRE"));
	}

	[Fact]
	public void PaidUnlockAllFromALockedCountryAndFromRestore()
	{
		Boot();
		GameBillingManager.markPaid(AndroidNativeConstants.INAPPKEY_UNLOCK_ALL);
		Do("click PlayLevelsButton", "click Map0", "click LOCKED", "click OkButton");
		Assert.Equal("3_star", Sprite("1/Status/Info/Stars"));
		Assert.True(Shown("MEX"));

		Levels.resetLevelData();
		// After a reset, restore reapplies unlock-all and reaches country 12 on map 5. A further
		// restore must log its success line exactly once.
		Do("click BackButton", "click BackButton", "click ShopButton", "click RestorePurchasesButton", "click Shop/BackButton", "click ShopButton");
		Assert.Equal(12, Levels.highestUnlockedCountryForMap(5));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Do("click RestorePurchasesButton"), "restoreSuccessfull ->"));
	}
}
