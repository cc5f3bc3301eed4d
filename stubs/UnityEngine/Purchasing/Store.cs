// Stand-in for the app store behind Unity IAP: nothing is paid unless a test approves purchases.
namespace UnityEngine.Purchasing
{
    public static partial class Store
    {
        /// <summary>Set only by a test's own call; the store answers unpaid otherwise.</summary>
        public static bool ApprovePurchases;

        private static int _transactions;

        /// <summary>The paid product, or null when the purchase was not paid.</summary>
        public static Product Buy(string productId)
        {
            if (!ApprovePurchases) return null;
            _transactions++;
            return new Product(productId, "{\"Store\":\"stand-in\"}", "T" + _transactions);
        }
    }
}
