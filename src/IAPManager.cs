/*
 * Sells three consumable ammo packs through Unity IAP and adds the amount bought to the shared
 * ammo count. Start initializes the store only while no store controller is held, and the result
 * comes back through OnInitialized or OnInitializeFailed. The controller and extension provider
 * are static, so all instances share one store. Buy10AMMO, Buy15AMMO and Buy20AMMO go through
 * BuyProductID, and the store answers through ProcessPurchase or OnPurchaseFailed, which save
 * uiMenuStore.cannonAmmo under uiMenuStore.Ammo in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour, IStoreListener
{
    private IAPManager Instance { get; set; }

    public static string Beli10AMMO = "com.dalnera.shootcannon.buy10ammo";
    public static string Beli15AMMO = "com.dalnera.shootcannon.buy15ammo";
    public static string Beli20AMMO = "com.dalnera.shootcannon.buy20ammo";
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // If an earlier instance already stored a controller, a second initialization is skipped.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(Beli10AMMO, ProductType.Consumable);

        builder.AddProduct(Beli15AMMO, ProductType.Consumable);
        builder.AddProduct(Beli20AMMO, ProductType.Consumable);

        // Initialization is asynchronous; this object receives OnInitialized or OnInitializeFailed
        // later.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Both fields are set together only in OnInitialized, so this stays false while
        // initialization is pending or after it has failed.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void Buy10AMMO()
    {
        BuyProductID(Beli10AMMO);
    }

    public void Buy15AMMO()
    {
        BuyProductID(Beli15AMMO);
    }

    public void Buy20AMMO()
    {
        BuyProductID(Beli20AMMO);
    }

    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            // A missing product, or one that is not available to purchase, only logs a message and
            // starts no purchase.
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product); // ... memulai alur pembelian, yang mengarah ke salah satu metode di bawah ini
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

        // Restore runs only on iPhone and macOS players, through the Apple extension.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // The callback only logs; restored products arrive separately through ProcessPurchase.
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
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
    /// Matches the ID by ordinal comparison and adds 10, 15 or 20 to the static count before saving
    /// it, so 5 ammo plus the 15 pack saves 20. Complete is returned for every ID, recognized or
    /// not, which tells the store the purchase is finished.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, Beli10AMMO, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            
            // The += updates the static count first and SetInt saves the new total, so the value
            // in memory and the value in PlayerPrefs stay equal.
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += 10);
        }
        
        else if (String.Equals(args.purchasedProduct.definition.id, Beli15AMMO, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            
            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += 15);
        }
        
        else if (String.Equals(args.purchasedProduct.definition.id, Beli20AMMO, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo += 20);
        }

        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // No ammo is added; the current count is written back unchanged.
        PlayerPrefs.SetInt(uiMenuStore.Ammo, uiMenuStore.cannonAmmo);
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
