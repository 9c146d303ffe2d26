using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one cache per asset type, created lazily on the first load of that type.
/// </summary>
public static class Assets
{
    private static readonly Dictionary<Type, IAssetCache> _assetCaches = new Dictionary<Type, IAssetCache>();
    
    public static T Load<T>(string name) where T : UnityEngine.Object
    {
        Type type = typeof(T);
        if (_assetCaches.TryGetValue(type, out IAssetCache assetCache) == false)
        {
            AssetCache<T> newAssetCache = new AssetCache<T>();
            _assetCaches[type] = newAssetCache;
            assetCache = newAssetCache;
        }

        // The cache is stored untyped, so its result is cast back to T.
        return (T) assetCache.Load(name);
    }
}
