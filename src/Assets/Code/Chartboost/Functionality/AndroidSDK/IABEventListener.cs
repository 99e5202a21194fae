/*
 * Passes Google Play billing callbacks from GoogleIABManager's static events into the static state
 * of IABPluginManager and the player's stats. Handlers are attached in OnEnable and removed in
 * OnDisable, so they run only while this component is enabled. Control flows from
 * billing-supported to an inventory query, then to the inventory result, which is stored and
 * applied through CheckPurchasedProducts. A successful purchase or consume each starts a fresh
 * inventory query, so the stored purchases and skus are refreshed after every change.
 */
using UnityEngine;
using System.Collections.Generic;


public class IABEventListener : MonoBehaviour
{
	void OnEnable()
	{
		// Listens to all the IAB events
		GoogleIABManager.billingSupportedEvent				+= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent			+= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent		+= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent			+= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent+= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent				+= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent				+= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent		+= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent 		+= consumePurchaseFailedEvent;
	}


	/// <summary>
	/// Each removal here matches one subscription in OnEnable; without it the static events would
	/// keep a delegate to this component and call into it after it is disabled or destroyed.
	/// </summary>
	void OnDisable()
	{
		// Remove all the IAB event listeners
		GoogleIABManager.billingSupportedEvent				-= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent			-= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent		-= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent			-= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent-= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent				-= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent				-= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent		-= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent 		-= consumePurchaseFailedEvent;
	}

	/// <summary>
	/// Turns on automatic signature checking before the first inventory query is sent, then marks
	/// the service Successfully, the state IABPluginManager.OnDestroy requires before it unbinds.
	/// </summary>
	void billingSupportedEvent()
	{
		GoogleIAB.setAutoVerifySignatures(true);
		IABPluginManager.QueryInventory ();
		IABPluginManager.statusBillingService = IABPluginManager.eEventStatus.Successfully;
	}


	/// <summary>
	/// Only the service status changes; no inventory query starts, so statusQueryInventory stays
	/// where it was and IsQueryReady stays false.
	/// </summary>
	void billingNotSupportedEvent( string error )
	{
		IABPluginManager.statusBillingService = IABPluginManager.eEventStatus.Failed;
	}
	
	
	/// <summary>
	/// Both lists are stored before CheckPurchasedProducts, which iterates purchases, and before
	/// the status turns Successfully, which is what lets IsQueryReady and the debug store read skus
	/// and purchases.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		IABPluginManager.purchases = purchases;
		IABPluginManager.skus = skus;
		IABPluginManager.CheckPurchasedProducts();
		IABPluginManager.statusQueryInventory = IABPluginManager.eEventStatus.Successfully;
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
		IABPluginManager.statusQueryInventory = IABPluginManager.eEventStatus.Failed;
	}


	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
	}


	/// <summary>
	/// Grants nothing directly; the re-query lets CheckPurchasedProducts apply the new purchase and
	/// send it for consumption if it is a consumable.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		IABPluginManager.QueryInventory ();
	}


	void purchaseFailedEvent( string error )
	{
	}
	
	
	/// <summary>
	/// Runs after a GoogleIAB.consumeProduct call completes, and is the only place gems are
	/// granted: the product must be in the catalog and in Purchased state, e.g. consuming
	/// gems_pack_5000 adds its nGems of 5000 and saves.
	/// </summary>
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		IABPluginManager.CProduct product = IABPluginManager.GetProductFromProductID( purchase.productId );
		if( (product != null) && (purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased) )
		{
			if( product.bType == IABPluginManager.eProductTypes.Consumable )
			{
				PlayerManager.GetStats().AddGems( product.nGems );
				GameManager.SaveGameData();
			}
			else if( product.bType == IABPluginManager.eProductTypes.NonConsumable)
			{
				// These branches pass false as the second argument of SetUnlockedSpell, where
				// CheckPurchasedProducts passes true; the spell indices match the same products
				// there.
				if( product.productID == IABPluginManager.GetProductID( IABPluginManager.eProducts.GemsDoubler ) )
				{
					GameManager.settings.bGemsDoubler = false;
				}
				else if( product.productID == IABPluginManager.GetProductID( IABPluginManager.eProducts.UnlockAllSpells ) )
				{
					// Indices 1 through 11, one per single-spell product from FireBallSpell to
					// ForceShieldSpell.
					for (int i = 1; i < 12; i++)
					{
						PlayerManager.GetStats().SetUnlockedSpell( i, false, false );
					}
					GameManager.SaveGameData();
				}
				else if( product.productID == IABPluginManager.GetProductID( IABPluginManager.eProducts.FireBallSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 1, false, true );
				}
				else if( product.productID == IABPluginManager.GetProductID( IABPluginManager.eProducts.FireWallSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 2, false, true );
				}
				else if( product.productID == IABPluginManager.GetProductID( IABPluginManager.eProducts.LightningBallSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 3, false, true );
				}
				else if( product.productID == IABPluginManager.GetProductID( IABPluginManager.eProducts.LightningBoltSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 4, false, true );
				}
				else if( product.productID == IABPluginManager.GetProductID( IABPluginManager.eProducts.RainbowBallSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 5, false, true );
				}
				else if( product.productID == IABPluginManager.GetProductID( IABPluginManager.eProducts.WhirlwindSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 6, false, true );
				}
				else if( product.productID == IABPluginManager.GetProductID( IABPluginManager.eProducts.BlackHoleSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 7, false, true );
				}
				else if( product.productID == IABPluginManager.GetProductID( IABPluginManager.eProducts.SlowdownSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 8, false, true );
				}
				else if( product.productID == IABPluginManager.GetProductID( IABPluginManager.eProducts.ParalysisSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 9, false, true );
				}
				else if( product.productID == IABPluginManager.GetProductID( IABPluginManager.eProducts.ShieldSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 10, false, true );
				}
				else if( product.productID == IABPluginManager.GetProductID( IABPluginManager.eProducts.ForceShieldSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 11, false, true );
				}
			}
		}
		// Runs whether or not the product was recognised, so the stored inventory is refreshed
		// after every successful consume.
		IABPluginManager.QueryInventory ();
	}
	
	
	void consumePurchaseFailedEvent( string error )
	{

	}
}
