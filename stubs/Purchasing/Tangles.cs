// Stand-in for Unity IAP's generated obfuscated key classes (the app store's receipt keys): they stay
// empty. No key is decoded or invented, so the receipt validator has nothing to check against.
using System;

namespace UnityEngine.Purchasing.Security
{
    public static class GooglePlayTangle
    {
        public static byte[] Data() => Array.Empty<byte>();
    }

    public static class AppleTangle
    {
        public static byte[] Data() => Array.Empty<byte>();
    }
}
