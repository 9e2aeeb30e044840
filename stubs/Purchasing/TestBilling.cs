// Stand-in control for tests only (not part of Unity IAP): lets a test's own call make one purchase succeed.
// Nothing in the game or the host calls it.
namespace UnityEngine.Purchasing
{
    public static class TestBilling
    {
        private static bool approveNext;

        // The next InitiatePurchase succeeds: ProcessPurchase gets the product with a receipt and transaction id.
        public static void ApproveNextPurchase() => approveNext = true;

        internal static bool TakeApproval()
        {
            bool approved = approveNext;
            approveNext = false;
            return approved;
        }
    }
}
