// Stand-in for the Prime31 plugins: Google in-app billing (GoogleIAB answering through
// GoogleIABManager's events), Flurry analytics and Play Game Services. Each call prints a line.
// Billing always answers unpaid: a purchase fails, there are no past purchases, nothing is consumed.
// The events are plain delegates, so a test can give a paid answer from its own code.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public override string ToString() { return "<GooglePurchase> productId: " + productId; }
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public override string ToString() { return "<GoogleSkuInfo> productId: " + productId; }
	}

	public static class GoogleIABManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
		public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static Action<GooglePurchase> purchaseSucceededEvent;
		public static Action<string, int> purchaseFailedEvent;
		public static Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static Action<string> consumePurchaseFailedEvent;
	}

	public static class GoogleIAB
	{
		/// <summary>
		/// Answers at once, inside the call, with every asked SKU and no purchases; the real plugin
		/// answers later through the same event, once Google Play replies.
		/// </summary>
		public static void queryInventory(string[] skus)
		{
			Engine.Print("GoogleIAB: queryInventory " + string.Join(",", skus));
			if (GoogleIABManager.queryInventorySucceededEvent != null)
				GoogleIABManager.queryInventorySucceededEvent(new List<GooglePurchase>(), skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
		}

		public static void purchaseProduct(string sku)
		{
			Engine.Print("GoogleIAB: purchaseProduct " + sku);
			// The failure fires before purchaseProduct returns; the real plugin reports only after
			// the Play purchase flow ends.
			if (GoogleIABManager.purchaseFailedEvent != null) GoogleIABManager.purchaseFailedEvent("not paid: " + sku, 1);
		}

		public static void consumeProduct(string sku)
		{
			Engine.Print("GoogleIAB: consumeProduct " + sku);
			if (GoogleIABManager.consumePurchaseFailedEvent != null) GoogleIABManager.consumePurchaseFailedEvent("nothing to consume: " + sku);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			System.Collections.IEnumerable list = obj as System.Collections.IEnumerable;
			Engine.Print("logObject: " + (list == null ? obj + "" : "[" + string.Join(", ", list.Cast<object>()) + "]"));
		}
	}

	public static class FlurryAnalytics
	{
		public static void logEvent(string eventName) { Engine.Print("Flurry: " + eventName); }
		public static void logEvent(string eventName, Dictionary<string, string> parameters)
		{
			Engine.Print("Flurry: " + eventName + " " + string.Join(",", parameters.Select(p => p.Key + "=" + p.Value)));
		}
	}

	public static class PlayGameServices
	{
		public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { Engine.Print("PlayGameServices: unlockAchievement " + achievementId); }
		public static void incrementAchievement(string achievementId, int numSteps) { Engine.Print("PlayGameServices: incrementAchievement " + achievementId + " " + numSteps); }
		public static void submitScore(string leaderboardId, long score, string scoreTag = "") { Engine.Print("PlayGameServices: submitScore " + leaderboardId + " " + score); }
	}
}
