// Stand-in for the iOS StoreKit plug-in: only its two events, which nothing on Android fires.
using System;

public static class IOS_StoreKitManagerScript
{
	public static event Action<string> itemPurchaseSuccessfullEvent;
	public static event Action<string> itemRestoreSuccessfullEvent;
}
