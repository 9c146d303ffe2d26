/*
 * Wraps Unity IAP so that each public entry point first calls Initialize. Initialize registers
 * every configured product and starts UnityPurchasing, whose OnInitialized or OnInitializeFailed
 * callback then runs the stored continuation. A purchase goes from BuyProduct through
 * InitiatePurchase to ProcessPurchase or OnPurchaseFailed, and each outcome is reported through
 * the OnPurchase event. The app context's isAsyncLoading and isPurchasing flags are shared state:
 * they are raised while the store is busy and lowered when it answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DesperateDevs.Logging;
using UnityEngine;
using UnityEngine.Purchasing;

public class IapService : IStoreListener
{
    public static IapService Instance;
    public delegate void OnPurchaseDelegate(IIapProduct product, bool success);
    /// <summary>
    /// Raised with success true only after receipt validation and activation. Failure paths may
    /// pass a null product when no configured entry matches.
    /// </summary>
    public event OnPurchaseDelegate OnPurchase;

    private readonly DesperateDevs.Logging.Logger _logger = fabl.GetLogger(typeof(IapService).FullName);

    private readonly Contexts _contexts;
    private readonly Dictionary<string, IIapProduct> _iapProducts;

    private IStoreController _storeController;
    private IExtensionProvider _storeExtensionProvider;

    private bool _isInitialized;
    private Action<bool> _onInitialized;

    public IapService(Contexts contexts, IIapProduct[] iapProducts)
    {
        _contexts = contexts;
        // Keyed by product Id, so ToDictionary throws if two products share an Id.
        _iapProducts = iapProducts.ToDictionary(p => p.Id);
    }

    /// <summary>
    /// Runs the callback at once when already initialized; otherwise it stores the callback and
    /// starts the store, which answers through OnInitialized or OnInitializeFailed. Only the latest
    /// callback is held, so a call made while initialization is still pending replaces the earlier
    /// one.
    /// </summary>
    private void Initialize(Action<bool> onInitialized)
    {
        if (_isInitialized)
        {
            onInitialized(true);
            return;
        }

        _onInitialized = onInitialized;

        // Cleared again by whichever initialization callback the store invokes.
        _contexts.app.isAsyncLoading = true;

        var m = StandardPurchasingModule.Instance();
        var b = ConfigurationBuilder.Instance(m);

        foreach (var product in _iapProducts.Values)
        {
            _logger.Debug($"Registering product {product.Id}, {product.Type}");
            b.AddProduct(product.Id, product.Type);
        }

        UnityPurchasing.Initialize(this, b);
    }

    public void GetStoreController(Action<bool, IStoreController, IExtensionProvider> onComplete)
    {
        Initialize(success => onComplete(success, _storeController, _storeExtensionProvider));
    }

    public void BuyProduct(string productId)
    {
        Initialize(success =>
        {
            // The lookup happens before success is checked, so an id not given to the constructor
            // makes the indexer throw inside this callback.
            var product = _iapProducts[productId];

            if (success)
            {
                _logger.Debug("BuyProduct: " + product.Id);

                var p = _storeController.products.WithID(product.Id);
                // The store's product list can lack the id or mark it unavailable; both cases
                // report failure through the event instead of starting a purchase.
                if (p != null && p.availableToPurchase)
                {
                    _logger.Debug("Purchasing product asynchronous: " + p.definition.id);
                    // The flags are raised before InitiatePurchase; ProcessPurchase or
                    // OnPurchaseFailed lowers them.
                    SetPurchasing();
                    _storeController.InitiatePurchase(p);
                }
                else
                {
                    _logger.Debug("BuyProduct failed. Not purchasing product, either is not found or is not available for purchase");
                    OnPurchase?.Invoke(product, false);
                }
            }
            else
            {
                _logger.Debug("Not initialized BuyProduct: " + product.Id);
                OnPurchase?.Invoke(product, false);
            }
        });
    }

    public void RestorePurchases()
    {
        // Raised before initialization, so every branch below, including the restore callback,
        // must clear it.
        _contexts.app.isAsyncLoading = true;
        Initialize(success =>
        {
            if (success)
            {
                _logger.Debug("RestorePurchases");

                // Restore is only requested on Apple platforms. Restored transactions arrive
                // through ProcessPurchase, so this callback only ends the loading state.
                if (Application.platform == RuntimePlatform.IPhonePlayer ||
                    Application.platform == RuntimePlatform.OSXPlayer)
                {
                    var apple = _storeExtensionProvider.GetExtension<IAppleExtensions>();
                    apple.RestoreTransactions((result) =>
                    {
                        _logger.Debug("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                        _contexts.app.isAsyncLoading = false;
                    });
                }
                else
                {
                    _contexts.app.isAsyncLoading = false;
                    _logger.Debug("Restore purchases failed. Not supported on this platform. Current = " + Application.platform);
                }
            }
            else
            {
                _contexts.app.isAsyncLoading = false;
                _logger.Debug("Not initialized RestorePurchases");
            }
        });
    }

    public void OnInitialized(IStoreController storeController, IExtensionProvider storeExtensionProvider)
    {
        _logger.Debug("OnInitialized");

        _storeController = storeController;
        _storeExtensionProvider = storeExtensionProvider;

        _contexts.app.isAsyncLoading = false;
        // Set after the references are stored, so later Initialize calls can hand them out
        // immediately.
        _isInitialized = true;

        _onInitialized(true);
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        _logger.Debug("OnInitializeFailed: " + error);

        _contexts.app.isAsyncLoading = false;
        // Left false so the next Initialize call tries the store again.
        _isInitialized = false;

        _onInitialized(false);
    }

    /// <summary>
    /// Activate runs only when the receipt passes validation and its id is configured. Complete is
    /// returned on every path, including failed validation, so the store treats the transaction as
    /// finished and does not deliver it again.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        SetPurchasingComplete();

        if (ValidatePurchase(args))
        {
            var productId = args.purchasedProduct.definition.id;

            if (_iapProducts.TryGetValue(productId, out var product))
            {
                _logger.Debug("ProcessPurchase: PASS. Product: '" + productId + "'");
                product.Activate();
                TrackPurchase(args);
                OnPurchase?.Invoke(product, true);
            }
            else
            {
                _logger.Debug("ProcessPurchase: FAIL. Unrecognized product: '" + productId + "'");
                OnPurchase?.Invoke(null, false);
            }
        }
        else 
        {
            _logger.Debug($"{nameof(ProcessPurchase)}: FAIL. IAP Validation failed: '{args}'");
            OnPurchase?.Invoke(null, false);	
        }

        return PurchaseProcessingResult.Complete;
    }

    private bool ValidatePurchase(PurchaseEventArgs args)
    {
        var valid = true;
        // Built on each call from the Google Play and Apple tangle data and the application
        // identifier.
        var validator = new UnityEngine.Purchasing.Security.CrossPlatformValidator(UnityEngine.Purchasing.Security.GooglePlayTangle.Data(),
            UnityEngine.Purchasing.Security.AppleTangle.Data(), Application.identifier);

        try
        {
            var result = validator.Validate(args.purchasedProduct.receipt);
            _logger.Info("Receipt is valid. Contents:");

            foreach (var productReceipt in result)
            {
                _logger.Debug(productReceipt.productID);
                _logger.Debug(productReceipt.purchaseDate.ToString());
                _logger.Debug(productReceipt.transactionID);
            }
        }
        catch (UnityEngine.Purchasing.Security.IAPSecurityException)
        {
            // Only IAPSecurityException marks the receipt invalid; any other exception from
            // Validate propagates to ProcessPurchase.
            _logger.Warn("Invalid receipt, not unlocking content");
            valid = false;
        }

        return valid;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        SetPurchasingComplete();

        // The lookup below uses the store-specific id. If that id matches no configured key,
        // iapProduct stays null and the event receives null.
        var productId = product.definition.storeSpecificId;

        _logger.Warn($"{nameof(OnPurchaseFailed)}: Product: '{productId}', Reason: {failureReason}");

        _iapProducts.TryGetValue(productId, out var iapProduct);
        OnPurchase?.Invoke(iapProduct, false);
    }

    /// <summary>
    /// Extracts the nested receipt body and signature from the receipt JSON and reports one unit at
    /// the localized price. Any exception is caught and logged, so tracking cannot interrupt
    /// ProcessPurchase.
    /// </summary>
    private void TrackPurchase(PurchaseEventArgs args)
    {
        try
        {
            var payload = JsonUtility.FromJson<Dictionary<string, object>>(args.purchasedProduct.receipt);
            if (payload == null)
            {
                _logger.Warn("Couldn't track purchase");
                return;
            }


            // The receipt wraps a Payload string that is itself JSON. It holds the json receipt
            // body and its signature, which are parsed in a second step below.
            var consumablePayload = (string)payload["Payload"];
            var productId = args.purchasedProduct.definition.id;
            var currencyCode = args.purchasedProduct.metadata.isoCurrencyCode;
            var localizedPrice = decimal.ToDouble(args.purchasedProduct.metadata.localizedPrice);

            var consumablePayloadData = JsonUtility.FromJson<Dictionary<string, object>>(consumablePayload);
            var receipt = (string)consumablePayloadData["json"];
            var signature = (string)consumablePayloadData["signature"];
            
            // Quantity is always 1, and unitPrice is the localized price converted from decimal to
            // double.
            TrackAndroidPurchase(productId, currencyCode, 1, localizedPrice, receipt, signature);
        }
        catch (Exception e)
        {
            _logger.Warn("Couldn't track purchase: " + e.Message);
        }
    }

    private void TrackAndroidPurchase(string productId, string currencyCode, int quantity, double unitPrice, string receipt, string signature)
    {
        // The tracker instance is fetched with the API key from the service config on each call.
        var tenjin = Tenjin.getInstance(_contexts.config.service.TenjinApiKey);

        tenjin.Transaction(productId, currencyCode, quantity, unitPrice, null, receipt, signature);
    }
    
    private void TrackIosPurchase(string productId, string currencyCode, int quantity, double unitPrice, string transactionId, string receipt)
    {
        var tenjin = Tenjin.getInstance(_contexts.config.service.TenjinApiKey);

        tenjin.Transaction(productId, currencyCode, quantity, unitPrice, transactionId, receipt, null);
    }

    private void SetPurchasing()
    {
        _contexts.app.isAsyncLoading = true;
        _contexts.app.isPurchasing = true;
    }

    /// <summary>
    /// Clears loading unconditionally. The purchasing entity is only marked destroyed when the flag
    /// is set, because that unique entity exists only while isPurchasing is true.
    /// </summary>
    private void SetPurchasingComplete()
    {
        _contexts.app.isAsyncLoading = false;
        if (_contexts.app.isPurchasing)
        {
            _contexts.app.purchasingEntity.isDestroyed = true;
        }
    }
}
