using UnityEngine;
using YooAsset;

/// <summary>
/// The game's one way to load assets synchronously through YooAsset.
/// </summary>
public static class YooAssetCounter
{
    public static AssetHandle LoadAssetSync<T>(string location) where T : Object
    {
        return YooAssets.LoadAssetSync<T>(location);
    }

    public static AssetHandle LoadAssetSync(string location)
    {
        return YooAssets.LoadAssetSync(location);
    }
}
