/*
 * Caches Resources.Load results by name for one asset type.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssetCache<T> : IAssetCache where T : UnityEngine.Object
{
    readonly Dictionary<string, T> _assets = new Dictionary<string, T>();

    public Object Load(string name)
    {
        T asset;
        if(!_assets.TryGetValue(name, out asset))
        {
            // A null result is cached too, so a missing asset is not looked up again.
            _assets[name] = asset = Resources.Load<T>(name);
        }
        return asset;
    }
}
