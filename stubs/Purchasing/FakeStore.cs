// Stand-in for Unity IAP (the app store): the test-facing switch of the store stand-in. Only tests
// call it; the project's code and the example never do, so the store otherwise answers unpaid.
namespace UnityEngine.Purchasing
{
    public static class FakeStore
    {
        private static readonly object Gate = new object();
        private static int _approvals;

        /// <summary>
        /// The next InitiatePurchase (one per call made here) ends in ProcessPurchase with a receipt
        /// instead of OnPurchaseFailed. The receipt validator still refuses that receipt.
        /// </summary>
        public static void ApproveNextPurchase()
        {
            lock (Gate) _approvals++;
        }

        internal static bool TakeApproval()
        {
            lock (Gate)
            {
                if (_approvals == 0) return false;
                _approvals--;
                return true;
            }
        }
    }
}
