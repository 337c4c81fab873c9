// Stand-in for Plugin.InAppBilling (Xamarin plugin): there is no store, so every purchase answers unpaid.
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;

namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        static readonly List<string> requestedProducts = new List<string>();
        static bool answerPaid;

        public static IInAppBilling Current { get; } = new InAppBillingImplementation();

        // Test-facing: the product ids purchases were asked for, in order.
        public static IReadOnlyList<string> RequestedProducts => requestedProducts.ToArray();

        // Test-facing: the only way to make a purchase succeed; nothing else turns it on.
        public static void AnswerPaidForTests(bool paid)
        {
            answerPaid = paid;
        }

        public static void ResetForTests()
        {
            answerPaid = false;
            requestedProducts.Clear();
        }

        internal static bool Purchase(string productId)
        {
            requestedProducts.Add(productId);
            return answerPaid;
        }
    }

    // Every task is already complete when returned: the caller awaits on the host's single thread.
    public sealed class InAppBillingImplementation : IInAppBilling
    {
        internal InAppBillingImplementation()
        {
        }

        public static void HandleActivityResult(int requestCode, Android.App.Result resultCode, Android.Content.Intent data)
        {
        }

        public Task<bool> ConnectAsync(ItemType itemType)
        {
            return Task.FromResult(true);
        }

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload, IInAppBillingVerifyPurchase verifyPurchase)
        {
            if (!CrossInAppBilling.Purchase(productId))
                return Task.FromException<InAppBillingPurchase>(new InAppBillingPurchaseException(PurchaseError.UserCancelled));
            return Task.FromResult(new InAppBillingPurchase { ProductId = productId, State = PurchaseState.Purchased });
        }

        public Task DisconnectAsync()
        {
            return Task.CompletedTask;
        }
    }
}
