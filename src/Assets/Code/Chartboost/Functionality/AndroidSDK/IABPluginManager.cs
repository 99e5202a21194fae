/*
 * Holds the in-app product catalog and the shared billing state, and issues the Google Play
 * billing plugin calls. Start builds the catalog, then on non-PC builds with billing enabled
 * resets both statuses and initialises GoogleIAB with a key assembled from ten parts.
 * IABEventListener's handlers fill purchases, skus and the status fields as callbacks arrive.
 * CheckPurchasedProducts turns stored purchases into settings flags and spell unlocks and sends
 * consumables to be consumed, whose callback grants gems. The static lookups read the catalog
 * array, so Start must have run first; OnGUI draws a debug store when debug info is on.
 */
using UnityEngine;
using System.Collections.Generic;

public class IABPluginManager : MonoBehaviour 
{
	/// <summary>
	/// None until a callback arrives; IABEventListener sets Successfully or Failed.
	/// </summary>
	public enum eEventStatus 		{ None, Successfully, Failed };
	public enum eProductTypes		{ Consumable, NonConsumable };
	/// <summary>
	/// Each value is an index into the product array and MaxProducts is the array length, so new
	/// products belong before it.
	/// </summary>
	public enum eProducts
	{
		GemsDoubler,
		GemsPack1000,
		GemsPack5000,
		GemsPack10000,
		GemsPack25000,
		GemsPack100000,
		UnlockAllSpells,
		FireBallSpell,
		FireWallSpell,
		LightningBallSpell,
		LightningBoltSpell,
		RainbowBallSpell,
		WhirlwindSpell,
		BlackHoleSpell,
		SlowdownSpell,
		ParalysisSpell,
		ShieldSpell,
		ForceShieldSpell,

		MaxProducts
	};

	public class CProduct
	{
		public string productID;
		public eProductTypes bType;
		public int nGems;
	};

	/// <summary>
	/// Null until the inventory-succeeded callback stores them; GetPriceFromProductID,
	/// CheckPurchasedProducts and the debug GUI iterate them directly, so use them only once
	/// IsQueryReady returns true.
	/// </summary>
	public static List<GooglePurchase> purchases = null;
	public static List<GoogleSkuInfo> skus = null;
	public static eEventStatus statusBillingService = eEventStatus.None;
	public static eEventStatus statusQueryInventory = eEventStatus.None;

	/// <summary>
	/// Catalog indexed by (int)eProducts; created in InitProducts and null before it.
	/// </summary>
	private static CProduct[] product;

	void Start() 
	{
		// Built before the early returns so catalog lookups work on PC and with billing switched
		// off.
		InitProducts ();

		if (GameManager.isPC) return;
		
		if (!GameManager.settings.InAppBilling) return;

		// The fields are static and outlive this instance, so they are reset to keep a previous
		// session's values from reporting readiness before the new service answers.
		statusBillingService  		= eEventStatus.None;
		statusQueryInventory  		= eEventStatus.None;

		GoogleIAB.enableLogging( GameManager.settings.debugInfo );
		
		string s01 = "GOOGLE_PLAY_PUBLIC_KEY_PART_01";
		string s02 = "GOOGLE_PLAY_PUBLIC_KEY_PART_02";
		string s03 = "GOOGLE_PLAY_PUBLIC_KEY_PART_03";
		string s04 = "GOOGLE_PLAY_PUBLIC_KEY_PART_04";
		string s05 = "GOOGLE_PLAY_PUBLIC_KEY_PART_05";
		string s06 = "GOOGLE_PLAY_PUBLIC_KEY_PART_06";
		string s07 = "GOOGLE_PLAY_PUBLIC_KEY_PART_07";
		string s08 = "GOOGLE_PLAY_PUBLIC_KEY_PART_08";
		string s09 = "GOOGLE_PLAY_PUBLIC_KEY_PART_09";
		string s10 = "GOOGLE_PLAY_PUBLIC_KEY_PART_10";
		
		// Joins the parts in the order 5, 9, 2, 8, 4, 6, 1, 10, 7, 3; changing that order changes
		// the key passed to init.
		string google_key = s05+s09+
		s02+s08+s04+s06+
		s01+s10+s07+s03;
		
	    // The answer arrives as billingSupportedEvent or billingNotSupportedEvent on
	    // IABEventListener.
	    GoogleIAB.init(google_key);
	}

	void OnDestroy()
	{
		if (GameManager.isPC) return;
		
		if (!GameManager.settings.InAppBilling) return;

		// Unbinds only a service that the listener reported as supported.
		if (statusBillingService != eEventStatus.Successfully) return;
		
		GoogleIAB.unbindService();
	}

	private void InitProducts()
	{
		// Every slot first gets an empty CProduct, so an enum value with no entry below still
		// yields a non-null product whose productID is null.
		product = new CProduct[(int)eProducts.MaxProducts];
		for (int i=0; i<(int)eProducts.MaxProducts; i++)
		{
			product[i] = new CProduct();
		}

		CProduct p;

		//////////////////////////////////////////////////////////
		p = product[(int)eProducts.GemsDoubler];
		p.productID = "gems_doubler";
		p.bType		= eProductTypes.NonConsumable;
		p.nGems		= 0;

		// Consumables carry their gem grant in nGems, which the consume callback adds;
		// non-consumables keep 0.
		p = product[(int)eProducts.GemsPack1000];
		p.productID = "gems_pack_1000";
		p.bType		= eProductTypes.Consumable;
		p.nGems		= 1000;

		p = product[(int)eProducts.GemsPack5000];
		p.productID = "gems_pack_5000";
		p.bType		= eProductTypes.Consumable;
		p.nGems		= 5000;

		p = product[(int)eProducts.GemsPack10000];
		p.productID = "gems_pack_10000";
		p.bType		= eProductTypes.Consumable;
		p.nGems		= 10000;

		p = product[(int)eProducts.GemsPack25000];
		p.productID = "gems_pack_25000";
		p.bType		= eProductTypes.Consumable;
		p.nGems		= 25000;

		p = product[(int)eProducts.GemsPack100000];
		p.productID = "gems_pack_100000";
		p.bType		= eProductTypes.Consumable;
		p.nGems		= 100000;

		p = product[(int)eProducts.UnlockAllSpells];
		p.productID = "unlock_all_spells";
		p.bType		= eProductTypes.NonConsumable;
		p.nGems		= 0;

		p = product[(int)eProducts.FireBallSpell];
		p.productID = "fire_ball_spell";
		p.bType		= eProductTypes.NonConsumable;
		p.nGems		= 0;
		
		p = product[(int)eProducts.FireWallSpell];
		p.productID = "fire_wall_spell";
		p.bType		= eProductTypes.NonConsumable;
		p.nGems		= 0;
		
		p = product[(int)eProducts.LightningBallSpell];
		p.productID = "lightning_ball_spell";
		p.bType		= eProductTypes.NonConsumable;
		p.nGems		= 0;

		p = product[(int)eProducts.LightningBoltSpell];
		p.productID = "lightning_bolt_spell";
		p.bType		= eProductTypes.NonConsumable;
		p.nGems		= 0;

		p = product[(int)eProducts.RainbowBallSpell];
		p.productID = "rainbow_ball_spell";
		p.bType		= eProductTypes.NonConsumable;
		p.nGems		= 0;
		
		p = product[(int)eProducts.WhirlwindSpell];
		p.productID = "whirlwind_spell";
		p.bType		= eProductTypes.NonConsumable;
		p.nGems		= 0;

		p = product[(int)eProducts.BlackHoleSpell];
		p.productID = "black_hole_spell";
		p.bType		= eProductTypes.NonConsumable;
		p.nGems		= 0;

		p = product[(int)eProducts.SlowdownSpell];
		p.productID = "slowdown_spell";
		p.bType		= eProductTypes.NonConsumable;
		p.nGems		= 0;

		p = product[(int)eProducts.ParalysisSpell];
		p.productID = "paralysis_spell";
		p.bType		= eProductTypes.NonConsumable;
		p.nGems		= 0;
		
		p = product[(int)eProducts.ShieldSpell];
		p.productID = "shield_spell";
		p.bType		= eProductTypes.NonConsumable;
		p.nGems		= 0;
		
		p = product[(int)eProducts.ForceShieldSpell];
		p.productID = "force_shield_spell";
		p.bType		= eProductTypes.NonConsumable;
		p.nGems		= 0;
	}

	/// <summary>
	/// Direct index into the catalog; product is null before InitProducts, so calling this earlier
	/// throws a NullReferenceException.
	/// </summary>
	static public string GetProductID( eProducts id )
	{
		return product[(int)id].productID; 
	}

	static public int GetNGems( eProducts id )
	{
		return product[(int)id].nGems; 
	}

	/// <summary>
	/// Linear search over the catalog that returns the first entry with this ID, or null for an ID
	/// not in the catalog.
	/// </summary>
	static public CProduct GetProductFromProductID( string productID )
	{		
		foreach ( CProduct p in product )
		{
			if( p.productID == productID )
			{
				return p;
			}
		}

		return null;
	}

	/// <summary>
	/// Searches the store's sku list rather than the catalog, so it needs a completed inventory
	/// query; returns null when the ID is not listed.
	/// </summary>
	static public string GetPriceFromProductID( string productID )
	{		
		foreach ( GoogleSkuInfo p in skus )
		{
			if( p.productId == productID )
			{
				return p.price;
			}
		}
		
		return null;
	}

	static public void QueryInventory()
	{
		// Every catalog product in enum order, MaxProducts excluded; the result comes back through
		// queryInventorySucceededEvent or queryInventoryFailedEvent.
		string[] productIDs = {	GetProductID( eProducts.GemsDoubler ),
								GetProductID( eProducts.GemsPack1000 ),
								GetProductID( eProducts.GemsPack5000 ),
								GetProductID( eProducts.GemsPack10000 ),
								GetProductID( eProducts.GemsPack25000 ),
								GetProductID( eProducts.GemsPack100000 ),
								GetProductID( eProducts.UnlockAllSpells ),
								GetProductID( eProducts.FireBallSpell ),
								GetProductID( eProducts.FireWallSpell ),
								GetProductID( eProducts.LightningBallSpell ),
								GetProductID( eProducts.LightningBoltSpell ),
								GetProductID( eProducts.RainbowBallSpell ),
								GetProductID( eProducts.WhirlwindSpell ),
								GetProductID( eProducts.BlackHoleSpell ),
								GetProductID( eProducts.SlowdownSpell ),
								GetProductID( eProducts.ParalysisSpell ),
								GetProductID( eProducts.ShieldSpell ),
								GetProductID( eProducts.ForceShieldSpell )};
		GoogleIAB.queryInventory( productIDs );
	}

	static public bool IsQueryReady()
	{
		// True only on non-PC builds with billing enabled after the inventory callback succeeded.
		if (!GameManager.isPC && GameManager.settings.InAppBilling && (statusQueryInventory == eEventStatus.Successfully)) return true;

		return false;
	}

	static public void CheckPurchasedProducts()
	{
		// Flags are cleared first so that only purchases in the current inventory set them; bNoAds
		// is then set true regardless of purchases, and bUnlockAll is not set again here.
		GameManager.settings.bNoAds 		= false;
		GameManager.settings.bGemsDoubler 	= false;
		GameManager.settings.bUnlockAll 	= false;

		GameManager.settings.bNoAds = true;

		string productID;
		
		foreach (GooglePurchase p in purchases )
		{
			// Only Purchased entries grant unlocks, but each entry, whatever its state, is still
			// checked for consumption below.
			if( p.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
			{
				productID = p.productId;

				if( productID == GetProductID( eProducts.GemsDoubler ) )
				{
					GameManager.settings.bGemsDoubler = true;
				}
				else if( productID == GetProductID( eProducts.UnlockAllSpells ) )
				{
					// Unlocks indices 1 through 11, the same numbering the single-spell branches
					// below use.
					for (int i = 1; i < 12; i++)
					{
						PlayerManager.GetStats().SetUnlockedSpell( i, true, false );
					}
					GameManager.SaveGameData();
				}
				else if( productID == GetProductID( eProducts.FireBallSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 1, true , true);
				}
				else if( productID == GetProductID( eProducts.FireWallSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 2, true , true);
				}
				else if( productID == GetProductID( eProducts.LightningBallSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 3, true , true);
				}
				else if( productID == GetProductID( eProducts.LightningBoltSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 4, true , true);
				}
				else if( productID == GetProductID( eProducts.RainbowBallSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 5, true , true);
				}
				else if( productID == GetProductID( eProducts.WhirlwindSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 6, true , true);
				}
				else if( productID == GetProductID( eProducts.BlackHoleSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 7, true , true);
				}
				else if( productID == GetProductID( eProducts.SlowdownSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 8, true , true);
				}
				else if( productID == GetProductID( eProducts.ParalysisSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 9, true , true);
				}
				else if( productID == GetProductID( eProducts.ShieldSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 10, true , true);
				}
				else if( productID == GetProductID( eProducts.ForceShieldSpell ) )
				{
					PlayerManager.GetStats().SetUnlockedSpell( 11, true , true);
				}
			}

			// Consumables are consumed straight away; gems are added in the consume-succeeded
			// callback, which queries inventory again and so runs this method once more.
			CProduct prod = GetProductFromProductID( p.productId );
			if ( (prod != null) && (prod.bType == eProductTypes.Consumable) )
			{
				GoogleIAB.consumeProduct( p.productId );
			}
		}
	}

	/// <summary>
	/// Debug store overlay, drawn only when debug info is on and the store screen is showing.
	/// </summary>
	void OnGUI()
	{
		if (!GameManager.settings.debugInfo) return;

		if (MenuManager.currentScreen != MenuManager.eMenuScreen.Store)	return;
		
		GUI.matrix = Matrix4x4.identity;
		GUI.color = Color.white;
		
		// Scale is the screen diagonal over the 1280x720 diagonal; e.g. 1920x1080 gives about
		// 2203/1469 ≈ 1.5, so a 200-wide button becomes 300.
		float fTotalScale = new Vector2( Screen.width, Screen.height).magnitude / new Vector2( 1280, 720 ).magnitude;

		float xPos = 25.0f*fTotalScale;
		float yPos = 50.0f*fTotalScale;
		float yPosInit = yPos;

		float xPosInit = xPos;
		float xWidth = 200.0f*fTotalScale;
		float yWidth = 40.0f*fTotalScale;
		float yOffset = 64.0f*fTotalScale / 3.0f;
		float yOffset2 = yOffset / 2.0f;

		GUI.Label(new Rect(xPos, yPos, Screen.width, yWidth), "Gems: "+PlayerManager.GetStats().GetGems() + "  /  NoAds: "+GameManager.settings.bNoAds+"  /  GemsDoubler: "+GameManager.settings.bGemsDoubler+"  /  UnlockAll: "+GameManager.settings.bUnlockAll );
		yPos += yOffset;

		// Wipes all PlayerPrefs and reloads game data so in-memory state matches the cleared
		// storage.
		if(GUI.Button(new Rect(xPos, yPos, xWidth, yWidth), "Clear PlayerPrefs"))
		{
			PlayerPrefs.DeleteAll();
			GameManager.LoadGameData();
		}
		// Test gem grants, saved at once like a real consume.
		if(GUI.Button(new Rect(xPos+xWidth*1.1f, yPos, xWidth, yWidth), "+500 Gems"))
		{
			PlayerManager.GetStats().AddGems( 500 );
			GameManager.SaveGameData();
		}
		if(GUI.Button(new Rect(xPos+xWidth*1.1f*2.0f, yPos, xWidth, yWidth), "+1,000 Gems"))
		{
			PlayerManager.GetStats().AddGems( 1000 );
			GameManager.SaveGameData();
		}
		if(GUI.Button(new Rect(xPos+xWidth*1.1f*3.0f, yPos, xWidth, yWidth), "+10,000 Gems"))
		{
			PlayerManager.GetStats().AddGems( 10000 );
			GameManager.SaveGameData();
		}
		
		yPos +=  yWidth;
		yPosInit = yPos;
		
		// The sku and purchase columns need the lists stored by a successful query.
		if (!IsQueryReady() ) return;
		string iapTitle;
		string sRemove = " (Zombie Awakening)";
		
		GUI.Label(new Rect(xPos, yPos, Screen.width, yWidth), "Total Skus: " + skus.Count );
		yPos += yOffset;
		
		int nItems = 0;
		foreach ( GoogleSkuInfo iap in skus )
		{
			iapTitle = iap.title;
			// Removes the last sRemove.Length characters whenever the title contains sRemove
			// anywhere.
			if( iapTitle.Contains( sRemove ) ) iapTitle = iapTitle.Remove( iapTitle.Length - sRemove.Length );
			if(GUI.Button(new Rect(xPos, yPos, xWidth, yWidth), "Buy: "+iapTitle))
			{
				GoogleIAB.purchaseProduct( iap.productId, GameManager.sSecretKey );
			}
			GUI.Label(new Rect(xPos+xWidth*1.1f, yPos, Screen.width, yWidth), iap.description );
			GUI.Label(new Rect(xPos+xWidth*1.1f, yPos+yOffset, Screen.width, yWidth), iap.price );
			yPos += yWidth;
			nItems++;
			// After 13 rows the column moves right by two button widths and restarts one yOffset
			// below the header row.
			if( nItems == 13 ) {
				xPos += xWidth*2.0f;
				yPos = yPosInit + yOffset;
				nItems = 0;
			}
		}
		
		yPos = yPosInit;
		// Purchases start four button widths right, past two sku columns.
		xPos = xPosInit + xWidth*4.0f;
		GUI.Label(new Rect(xPos, yPos, Screen.width, yWidth), "Total Purchases: " + purchases.Count );
		yPos += yOffset;
		
		nItems = 0;
		foreach ( GooglePurchase purch in purchases )
		{
			if(GUI.Button(new Rect(xPos, yPos, xWidth, yWidth), "Consume: "+purch.productId))
			{
				GoogleIAB.consumeProduct( purch.productId );
			}
			// purchaseTime is read as milliseconds since the Unix epoch, shifted by one hour, then
			// formatted with the current language's culture.
			System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
			dt = dt.AddMilliseconds( purch.purchaseTime );
			dt = dt.AddHours( 1.0 );
			GUI.Label(new Rect(xPos+xWidth*1.1f, yPos+yOffset2, Screen.width, yWidth), dt.ToString("F", LanguageManager.GetCurrentCultureInfo()));
			yPos += yWidth;
			nItems++;
			// Unlike the sku columns, wrapped purchase columns restart at yPosInit, level with the
			// header label.
			if( nItems == 13 ) {
				xPos += xWidth*2.0f;
				yPos = yPosInit;
				nItems = 0;
			}
		}
	}
}
