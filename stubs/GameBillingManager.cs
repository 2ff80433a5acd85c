// Stand-in for the in-app billing plug-in: there is no store here, so nothing is paid: a purchase
// prints that it is not paid and fires nothing, and a restore finds no item. Only a test's own
// call to markPaid makes an item paid.
using System;
using System.Collections.Generic;

public static class GameBillingManager
{
	public static event Action<string> itemPurchaseSuccessfullEvent;
	public static event Action<string> itemRestoreSuccessfullEvent;
	private static readonly List<string> paid = new List<string>();

	public static void init() { Console.WriteLine("[billing] init"); }

	public static void purchase(string itemKey)
	{
		if (!paid.Contains(itemKey))
		{
			Console.WriteLine("[billing] purchase " + itemKey + ": not paid");
			return;
		}
		Console.WriteLine("[billing] purchase " + itemKey + ": paid");
		if (itemPurchaseSuccessfullEvent != null) itemPurchaseSuccessfullEvent(itemKey);
	}

	public static void UpdateStoreData()
	{
		Console.WriteLine("[billing] restore: " + (paid.Count == 0 ? "no item" : string.Join(",", paid)));
		if (paid.Count > 0 && itemRestoreSuccessfullEvent != null) itemRestoreSuccessfullEvent(string.Join(",", paid));
	}

	/// <summary>For tests only: the store takes the item as paid.</summary>
	public static void markPaid(string itemKey) { paid.Add(itemKey); }

	internal static void Reset()
	{
		paid.Clear();
		itemPurchaseSuccessfullEvent = null;
		itemRestoreSuccessfullEvent = null;
	}
}
