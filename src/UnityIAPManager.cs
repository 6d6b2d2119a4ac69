/*
 * Holds one persistent store listener that registers the no-ads product as non-consumable, starts
 * purchases by product ID, restores purchases on Apple platforms, and records a no-ads purchase in
 * the RemoveAds preference. Initialization is asynchronous: UnityPurchasing.Initialize later calls
 * OnInitialized, which fills the static controller and extension provider. Until both are set,
 * every purchase or restore call only logs a failure.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class UnityIAPManager : MonoBehaviour, IStoreListener
{
	public static string PRODUCT_50_GOLD = "consumable";
	public static string PRODUCT_NO_ADS = "com.mitarel.soccerphysicsfight.removeads";
	public static string PRODUCT_SUBCRIPTION = "subscription";

	/// <summary>
	/// Static, so a later instance sees the controller that an earlier instance already received,
	/// and Start then skips initializing again.
	/// </summary>
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;


	public static UnityIAPManager Instance { get; set; }

	void Awake()
	{
		if (Instance == null) {
			Instance = this;
		}
		else if(Instance != this){
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}

	void Start()
	{
		if (m_StoreController == null) 
		{
			InitializePurchasing ();
		}
	}

	public void InitializePurchasing() 
	{
		if (IsInitialized ()) 
		{ 
			return;
		}

		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		// Only this product is registered with the builder, and BuyProductID can start a purchase
		// only for products the controller lists.
		builder.AddProduct(PRODUCT_NO_ADS, ProductType.NonConsumable);

		UnityPurchasing.Initialize (this, builder);
	}

	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public void BuyConsumable()
	{
		BuyProductID (PRODUCT_50_GOLD);
	}

	public void BuyNoAds()
	{
		BuyProductID (PRODUCT_NO_ADS);
	}

	public void BuySubscription()
	{
		BuyProductID (PRODUCT_SUBCRIPTION);
	}

	/// <summary>
	/// Looks the ID up in the controller's product list and starts the purchase only when the
	/// product is found and available. The outcome arrives later through ProcessPurchase or
	/// OnPurchaseFailed.
	/// </summary>
	void BuyProductID(string productId)
	{
		if (IsInitialized ()) 
		{
			Product product = m_StoreController.products.WithID (productId);

			if (product != null && product.availableToPurchase) 
			{
				Debug.Log (string.Format ("Purchasing product asychronously: '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase (product);
			} 
			else 
			{
				Debug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		else 
		{
			Debug.Log ("BuyProductID FAIL. Not initialized.");
		}
	}

	public void RestorePurchases()
	{
		if (!IsInitialized ()) 
		{
			Debug.Log ("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// Restore is attempted only on iPhone and macOS players; on other platforms it just logs
		// the current platform.
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
			Application.platform == RuntimePlatform.OSXPlayer) 
		{
			Debug.Log ("RestorePurchases started ...");

			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions> ();

			// The callback receives only a success flag; restored purchases themselves arrive
			// through ProcessPurchase.
			apple.RestoreTransactions ((result) => 
				{
					Debug.Log ("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		} else {
			Debug.Log ("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log ("OnInitialized: PASS");

		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}


	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
	}

	/// <summary>
	/// Matches the ID by ordinal comparison. Only the no-ads ID changes state, by saving RemoveAds
	/// as true, which the ad and buy-button code read on their next check. Returning Complete tells
	/// the store the purchase needs no further processing, even for an unrecognized ID.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) 
	{
		if (String.Equals (args.purchasedProduct.definition.id, PRODUCT_50_GOLD, StringComparison.Ordinal)) 
		{
			Debug.Log ("You've just bought 50 gold!");
		} 
		else if (String.Equals (args.purchasedProduct.definition.id, PRODUCT_NO_ADS, StringComparison.Ordinal)) 
		{
			Debug.Log ("You've just bought No Ads Product!");
			PlayerPrefsX.SetBool ("RemoveAds", true);
		} 
		else if (String.Equals (args.purchasedProduct.definition.id, PRODUCT_SUBCRIPTION, StringComparison.Ordinal)) 
		{
			Debug.Log ("You've just bought Subscription!");
		} 
		else 
		{
			Debug.Log (string.Format ("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}

		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) 
	{
		Debug.Log (string.Format ("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason)); 
	}
}
