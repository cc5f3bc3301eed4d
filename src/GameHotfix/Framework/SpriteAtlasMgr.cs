using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace GameHotfix
{
    /// <summary>
    /// Sprites by atlas and name, loaded once and kept.
    /// </summary>
    public class SpriteAtlasMgr : GameInit.Framework.Singleton<SpriteAtlasMgr>
    {
        private readonly Dictionary<string, Sprite> _sprites = new Dictionary<string, Sprite>();

        public async UniTask<Sprite> LoadSprite(string atlas, string spriteName)
        {
            var key = atlas + "/" + spriteName;
            if (_sprites.TryGetValue(key, out var sprite)) return sprite;
            sprite = await ResourceManager.LoadAssetAsync<Sprite>("Atlas/" + key + ".png");
            _sprites[key] = sprite;
            return sprite;
        }

        /// <summary>Forgets the loaded sprites, so the next loads read the atlases again.</summary>
        public async UniTask ReloadAtlasInfo()
        {
            _sprites.Clear();
        }
    }
}
