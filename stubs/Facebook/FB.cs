// Stand-in for the Facebook SDK for Unity (sign-in): Init marks the SDK initialized and calls back from
// a worker thread, as the SDK's own start-up may; nothing is sent anywhere.
using System.Threading;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public static class FB
    {
        private static volatile bool _isInitialized;

        public static bool IsInitialized => _isInitialized;

        public static void Init(InitDelegate onInitComplete)
        {
            UnityEngine.Debug.Log("Facebook: Init");
            var worker = new Thread(() =>
            {
                _isInitialized = true;
                onInitComplete?.Invoke();
            }) { IsBackground = true, Name = "Facebook init" };
            worker.Start();
        }
    }
}
