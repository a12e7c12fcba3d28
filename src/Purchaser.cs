/*
 * Sells in-app products through Unity IAP and applies each reward once the store confirms a
 * purchase. Start publishes the component in the static instace field and registers every product
 * id with a ConfigurationBuilder. The store then reports back through OnInitialized, which stores
 * the controller and extension provider in statics that IsInitialized checks. Each public buy
 * method passes one id to BuyProductID, which starts a purchase only after initialization and only
 * for a product the store lists as available. ProcessPurchase matches the confirmed id ordinally,
 * writes PlayerPrefs or calls Game_Manager and Store_Manager, and then reports the purchase as
 * complete.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set in Start, so if several Purchaser components start, the last one to run wins.
    /// </summary>
    public static Purchaser instace;
    private void Start()
    {
        instace = this;
        // The controller is static and is set only in OnInitialized, so a Start that runs before
        // that callback calls InitializePurchasing again.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }

    }

    // testing purchase id
    public static string Product_TestPurchase = "android.test.purchased";
	/// <summary>
	/// These ids are passed to AddProduct and also compared with StringComparison.Ordinal in
	/// ProcessPurchase, so case matters.
	/// </summary>
	public static string removeAds = "Removeads";
    public static string Zeropointnine = "zeropointnine";
	public static string Onepointnine = "onepointnine";

		// coins
	public static string Coinzeropointnineninedollar = "coinzeropointnineninedollar";
	public static string Coinonepointdollar = "coinonepointdollar";
	public static string Cointw0pointdollar = "cointw0pointdollar";
	// cash
	public static string Cashzeropointninenine = "cashzeropointninenine";
	public static string Cashonepointninenine = "cashonepointninenine";
    public static string UnlockAll = "unlock_all";

    /// <summary>
    /// Shared by all instances; both stay null until OnInitialized assigns them.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        // Initialize is asynchronous: the result arrives later in OnInitialized or
        // OnInitializeFailed on this object.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(Product_TestPurchase, ProductType.NonConsumable);
        builder.AddProduct(removeAds, ProductType.NonConsumable);
        builder.AddProduct(Zeropointnine, ProductType.NonConsumable);
        builder.AddProduct(Onepointnine, ProductType.NonConsumable);
        // Coins
        builder.AddProduct(Coinzeropointnineninedollar, ProductType.NonConsumable);
        builder.AddProduct(Coinonepointdollar, ProductType.NonConsumable);
        builder.AddProduct(Cointw0pointdollar, ProductType.NonConsumable);
        // Cash
        builder.AddProduct(Cashzeropointninenine, ProductType.NonConsumable);
        builder.AddProduct(Cashonepointninenine, ProductType.NonConsumable);
        builder.AddProduct(UnlockAll, ProductType.NonConsumable);


        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Both fields are assigned together in OnInitialized, so they are either both set or both
        // null.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void RemoveAds()
    {
        BuyProductID(removeAds);
    }
    public void BuyTest()
    {
        BuyProductID(Product_TestPurchase);
    }

    public void ZeroPointNine()
    {
        BuyProductID(Zeropointnine);
    }

	public void UnlockAllGame(){
		BuyProductID (UnlockAll);
	}
	public void OnePointNine()
    {
        BuyProductID(Onepointnine);
    }

    // coins
    public void CoinZeroPointNineNineDollar()
    {
        BuyProductID(Coinzeropointnineninedollar);
    }

    public void CoinOnePointDollar()
    {
        BuyProductID(Coinonepointdollar);
    }

    public void CoinTwoPointDollar()
    {
        BuyProductID(Cointw0pointdollar);
    }
    
    // cash
    public void CashZeroPointNineNine()
    {
        BuyProductID(Cashzeropointninenine);
    }

    public void CashOnePointNineNine()
    {
        BuyProductID(Cashonepointninenine);
    }

    /// <summary>
    /// Failures are only logged. A successful InitiatePurchase ends later in ProcessPurchase or
    /// OnPurchaseFailed, never in this method.
    /// </summary>
    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            // WithID gives null for an id missing from the catalog, and availableToPurchase is
            // false for a product the store cannot sell.
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
   
    }
   
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Each grant runs synchronously before the return. Returning Complete tells Unity IAP the
    /// purchase is finished, so the store does not deliver it again.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
		if (String.Equals(args.purchasedProduct.definition.id, removeAds, StringComparison.Ordinal))
        {
            // The PlayerPrefs key has the same text as the product id, stored as int 1.
            PlayerPrefs.SetInt("Removeads", 1);
        }

		if (String.Equals(args.purchasedProduct.definition.id, UnlockAll, StringComparison.Ordinal)) {
            // Sets level_Unlocked to 6 and flags plane_1 through plane_4 as 1.
            PlayerPrefs.SetInt("level_Unlocked", 6);
            PlayerPrefs.SetInt("plane_1", 1);
            PlayerPrefs.SetInt("plane_2", 1);
            PlayerPrefs.SetInt("plane_3", 1);
            PlayerPrefs.SetInt("plane_4", 1);
        }
        
        // full fuel
        else if (String.Equals(args.purchasedProduct.definition.id, Zeropointnine, StringComparison.Ordinal))
        {
            // The int stored under ZeroPointNine chooses the reward: 1 grants fuel and 2 grants
            // health. Any other value, including 0 for a key never set, grants nothing, yet the
            // purchase is still completed.
            if (PlayerPrefs.GetInt("ZeroPointNine") == 1) 
            {
                grant_fuel();
             } 
            else if (PlayerPrefs.GetInt("ZeroPointNine") == 2)
             {
                Game_Manager.instance.inap_player_Health_granted();
             }
           
        }
        // ful Health
        else if (String.Equals(args.purchasedProduct.definition.id, Onepointnine, StringComparison.Ordinal))
        {
            // Only the value 3 under OnePointNine grants anything.
            if(PlayerPrefs.GetInt("OnePointNine") == 3){
				Game_Manager.instance.inap_player_Health_granted2();
            } 
        }
        // Coins bundle 1
        else if (String.Equals(args.purchasedProduct.definition.id, Coinzeropointnineninedollar, StringComparison.Ordinal))
        {
            grant_CoinBundle1();
        }

        // Coins bundle 2
        else if (String.Equals(args.purchasedProduct.definition.id, Coinonepointdollar, StringComparison.Ordinal))
        {
            grant_CoinBundle2();
        }

        // Coins bundle 3
        else if (String.Equals(args.purchasedProduct.definition.id, Cointw0pointdollar, StringComparison.Ordinal))
        {
           
            // Calls Store_Manager first, then adds CoinBundle3_amount to p_Cash through
            // grant_CoinBundle3.
            Store_Manager.instance.buy_CoinBundle3();
            grant_CoinBundle3();
        }

        // Cash bundle 1
        else if (String.Equals(args.purchasedProduct.definition.id, Cashzeropointninenine, StringComparison.Ordinal))
        {
            grant_healthBundle1();
        }
        // Cash bundle 2
        else if (String.Equals(args.purchasedProduct.definition.id, Cashonepointninenine, StringComparison.Ordinal))
        {
            grant_healthBundle2();
        }

        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        return PurchaseProcessingResult.Complete;
    }

    void grant_CoinBundle1()
    {
        // Read, add and write back: with p_Cash at 100 and an amount of 50, p_Cash becomes 150. A
        // missing key reads as 0.
        int current_cash = PlayerPrefs.GetInt("p_Cash");
        current_cash = current_cash + Store_Manager.CoinBundle1_amount;
        PlayerPrefs.SetInt("p_Cash", current_cash);

    }
    void grant_CoinBundle2()
    {
        int current_cash = PlayerPrefs.GetInt("p_Cash");
        current_cash = current_cash + Store_Manager.CoinBundle2_amount;
        PlayerPrefs.SetInt("p_Cash", current_cash);
        // Bundles 2 and 3 set AdStatus to the string "false". Bundle 1 leaves it unchanged.
        PlayerPrefs.SetString("AdStatus", "false");

    }
    void grant_CoinBundle3()
    {
        int current_cash = PlayerPrefs.GetInt("p_Cash");
        current_cash = current_cash + Store_Manager.CoinBundle3_amount;
        PlayerPrefs.SetInt("p_Cash", current_cash);
        PlayerPrefs.SetString("AdStatus", "false");


    }

    void grant_healthBundle1()
    {
        // The loaded scene index routes the reward: scene 1 goes to Store_Manager, and any other
        // scene goes to Game_Manager.
        if (Application.loadedLevel == 1)
        {
            Store_Manager.instance.reward_life_bundle1_inapp();
        } else
        {
            Game_Manager.instance.inap_player_Health_granted();
        }
    }
    void grant_healthBundle2()
    {
        if (Application.loadedLevel == 1)
        {
            Store_Manager.instance.reward_life_bundle2_inapp();
        }
        else
        {
            // Outside scene 1, both health bundles make the same Game_Manager call.
            Game_Manager.instance.inap_player_Health_granted();
        }

    }
    void grant_fuel()
    {
        // The fuel amount comes from Store_Manager.fuel_amount, not from the product.
        Game_Manager.instance.bonus_fuel_granted(Store_Manager.fuel_amount);

    }
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Logs the store-specific id, which can differ from definition.id used elsewhere.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

}
