namespace GameInit.Framework
{
    public static class AssetBundleMgr
    {
        /// <summary>The version of the loaded game assets (shipped with the build here).</summary>
        public static string LastestAssetVersion = "1.0.0";
    }
}
