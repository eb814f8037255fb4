/*
 * Subscribes to the billing manager's static events while the component is enabled and removes the
 * same handlers when it is disabled, so a disabled listener never reacts. Once billing is reported
 * as supported, it queries inventory for its single listed SKU. The inventory result is stored on
 * AdsManager, and the "ads" pref is set to 1 if an earlier purchase of that SKU is found. A later
 * successful purchase of that SKU also sets the pref, while any other product is sent to be
 * consumed and the consume outcome is only logged.
 */
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public class GoogleIABEventListener : MonoBehaviour
{
	void OnEnable()
	{
		//Listen to all events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	
	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	
	/// <summary>
	/// Runs only after billing support is confirmed, and the query's answer arrives later through
	/// queryInventorySucceededEvent.
	/// </summary>
	void billingSupportedEvent()
	{
		string[] skus = new string[] { "seltenix.footballblitz.noads" };
		GoogleIAB.queryInventory( skus );
	}

	
	void billingNotSupportedEvent( string error )
	{
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Utils.logObject( purchases );
		Utils.logObject( skus );
		// Stores the whole SKU list from the store on AdsManager, whether or not the pref below
		// changes.
		AdsManager.skus = skus;

		// GetInt returns 0 for a missing key, so a fresh install enters the scan; once 1 is saved,
		// later queries skip it.
		if (PlayerPrefs.GetInt("ads") <= 0)
		{
			foreach (var c in purchases)
			{
				if (c.productId == "seltenix.footballblitz.noads")
				{
					PlayerPrefs.SetInt("ads", 1);
					PlayerPrefs.Save();
					break;
				}
			}
		}
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
	}

	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
	}
	
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		if (purchase.productId == "seltenix.footballblitz.noads")
		{
			PlayerPrefs.SetInt("ads", 1);
			PlayerPrefs.Save();
		}
		else
		{
			// Any product other than the listed SKU is consumed so it can be bought again, and the
			// result comes back through the two consume handlers.
			GoogleIAB.consumeProduct(purchase.productId);
		}
	}
	
	
	void purchaseFailedEvent( string error, int response )
	{
	}
	
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
	}


	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
}
