/*
 * Builds project-relative asset path strings by putting a fixed folder root in front of a
 * caller-given name and, for most methods, a fixed extension after it. Nothing is loaded or
 * checked for existence; each method only formats text. GetLoadType turns a LoadType value into
 * the extension used by the config and data table paths, and GetUIEffectAsset nests its folder
 * inside PrefabAssetPath.
 */
using Cysharp.Text;

namespace JalveDex
{
	public static class AssetSrcHelp
	{
		/// <summary>
		/// The name is appended as given, so it must already carry its extension: "ui/icon.png"
		/// gives "Assets/Artwork/ui/icon.png".
		/// </summary>
		public static string ArtworkAssetPath(string filePath)
		{
			return $"Assets/Artwork/{filePath}";
		}

		public static string DesignAssetPath(string filePath)
		{
			return $"Assets/Design/{filePath}";
		}

		/// <summary>
		/// ".prefab" is appended here, so callers pass the bare name: "Hero" gives
		/// "Assets/Prefabs/Entity/Hero.prefab".
		/// </summary>
		public static string PrefabAssetPath(string filePath)
		{
			return ZString.Format("Assets/Prefabs/Entity/{0}.prefab", filePath);
		}

		public static string DynamicMatPath(string filePath)
		{
			return $"Assets/Artwork/Materials/DynamicMat/{filePath}";
		}

		/// <summary>
		/// The result becomes a file extension: GetConfigAsset("Item", LoadType.Json) gives
		/// "Assets/JalveDex/Configs/Item.json". Any value not listed yields the literal text
		/// "null".
		/// </summary>
		public static string GetLoadType(LoadType loadType)
		{
			switch (loadType)
			{
				case LoadType.Text:
					return "txt";
                case LoadType.Json:
                    return "json";
				case LoadType.Bytes:
					return "byte";
				default:
					return "null";
			}
		}

		public static string GetConfigAsset(string assetName, LoadType loadType)
		{
			return string.Format("Assets/JalveDex/Configs/{0}.{1}", assetName, GetLoadType(loadType));
		}

		public static string GetDictionaryAsset(string assetName, bool fromBytes)
		{
			// Picks "bytes" or "xml". For example, ("en", true) gives
			// "Assets/JalveDex/Res/Localization/en.bytes".
			return string.Format("Assets/JalveDex/Res/Localization/{0}.{1}", assetName,fromBytes ? "bytes" : "xml");
		}

		public static string GetDataTableAsset(string assetName, LoadType loadType)
		{
			return string.Format("Assets/JalveDex/Res/DataTables/{0}.{1}", assetName, GetLoadType(loadType));
		}

		public static string GetGameCfgAsset(string assetName)
		{
			return string.Format("Assets/JalveDex/Res/GameCfg/{0}.asset", assetName);
		}

		public static string GetPingBiZiAsset(string assetName)
		{
			return string.Format("Assets/JalveDex/Res/PingBiZi/{0}.txt", assetName);
		}

		public static string GetFontAsset(string assetName)
		{
			return string.Format("Assets/JalveDex/Res/Fonts/{0}.ttf",assetName);
		}

		public static string GetSceneAsset(string assetName)
		{
			return string.Format("Assets/JalveDex/Res/Scenes/{0}.unity", assetName);
		}

		public static string GetMusicAsset(string assetName)
		{
			return string.Format("Assets/JalveDex/Res/Music/{0}.mp3", assetName);
		}

		public static string GetSoundAsset(string assetName)
		{
			return string.Format("Assets/JalveDex/Res/Sounds/{0}.wav", assetName);
		}

		/// <summary>
		/// Returns the name unchanged, so callers must already hold the full asset address.
		/// </summary>
		public static string GetEntityAsset(string assetName)
		{
			return assetName;
		}

		/// <summary>
		/// Unlike the other paths, this one has no "Assets/" root and no extension.
		/// </summary>
		public static string GetOtherAsset(string assetName)
		{
			return string.Format("Other/{0}", assetName);
		}

		public static string GetUIFormAsset(string assetName)
		{
			return string.Format("Assets/JalveDex/Res/UI/UIForms/{0}.prefab", assetName);
		}
        /// <summary>
        /// Same pattern as GetUIFormAsset, but under the UI2 folder.
        /// </summary>
        public static string GetNewUIFormAsset(string assetName)
        {
            return string.Format("Assets/JalveDex/Res/UI2/UIForms/{0}.prefab", assetName);
        }

        /// <summary>
        /// Because this goes through PrefabAssetPath, "Hit" gives
        /// "Assets/Prefabs/Entity/UI/UIEffect/Hit.prefab".
        /// </summary>
        public static string GetUIEffectAsset(string assetName)
		{
			return PrefabAssetPath($"UI/UIEffect/{assetName}");
		}

		public static string GetUISoundAsset(string assetName)
		{
			return string.Format("Assets/JalveDex/Res/UISounds/{0}.wav", assetName);
		}

		/// <summary>
		/// No extension is appended, so the name must include it.
		/// </summary>
		public static string GetMonsterAniAsset(string assetName)
		{
			return $"Assets/Artwork/Animator/Effect/Monster/{assetName}";
		}

		public static string GetQieDaAniAsset(string assetName)
		{
			return string.Format("Assets/JalveDex/Res/Arts/Effect/Animator/{0}.controller", assetName);
		}
	}
}
