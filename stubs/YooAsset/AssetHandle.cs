// Stand-in for YooAsset's AssetHandle (Unity asset package): the handle of one loaded asset.
namespace YooAsset
{
    public partial class AssetHandle
    {
        public AssetHandle(UnityEngine.Object assetObject)
        {
            AssetObject = assetObject;
        }

        /// <summary>False when the location had no asset, and after Release.</summary>
        public bool IsValid => AssetObject != null;

        public UnityEngine.Object AssetObject { get; private set; }

        public T GetAssetObject<T>() where T : UnityEngine.Object
        {
            return AssetObject as T;
        }

        public void Release()
        {
            AssetObject = null;
        }
    }
}
