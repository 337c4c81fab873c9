// Stand-in for Plugin.InAppBilling.Abstractions (Xamarin plugin): the billing interface, purchases and errors.
using System;
using System.Threading.Tasks;

namespace Plugin.InAppBilling.Abstractions
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription,
    }

    public enum PurchaseError
    {
        BillingUnavailable,
        ServiceUnavailable,
        ItemUnavailable,
        GeneralError,
        UserCancelled,
        AlreadyOwned,
    }

    public enum PurchaseState
    {
        Purchased,
        Canceled,
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error, string message = null)
            : base(message ?? "The purchase failed: " + error + ".")
        {
            PurchaseError = error;
        }

        public PurchaseError PurchaseError { get; }
    }

    public class InAppBillingPurchase
    {
        public string ProductId { get; set; }
        public PurchaseState State { get; set; }
    }

    public interface IInAppBillingVerifyPurchase
    {
    }

    /// <summary>
    /// Offers only connect, purchase and disconnect; the plugin's interface also has calls such as
    /// GetPurchasesAsync and GetProductInfoAsync.
    /// </summary>
    public interface IInAppBilling
    {
        Task<bool> ConnectAsync(ItemType itemType);
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload, IInAppBillingVerifyPurchase verifyPurchase);
        Task DisconnectAsync();
    }
}
