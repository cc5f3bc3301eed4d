/*
 * Builds the language picker: Language fills a list with every listed language except the one in
 * use, and each LanguageItem row shows one language name and switches to it when tapped.
 * Language.Refresh hands each row a pair of language and display name, LanguageItem.Refresh reads
 * it, and the row's button then calls LocationManager.SwitchLanguage and raises "languageChange"
 * on PlayerModel.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class LanguageItem : ListItemBase
    {
        private Text _lang;

        /// <summary>
        /// Set by Refresh from the pair's key; OnLanguageSelect switches to this value.
        /// </summary>
        private SystemLanguage _langId;
        protected override void ParseComponent()
        {
            _lang = Find<Text>("lang");
        }

        /// <summary>
        /// Binds a new LanguageItem to the given instance; Reload is given _languageItem as the
        /// template for its rows.
        /// </summary>
        public override ListItemBase Clone(GameObject instance)
        {
            LanguageItem item = new LanguageItem();
            item.SetDisplayObject(instance);
            return item;
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            // The button is taken from the row's own root RectTransform rather than from a child.
            ListenButton(RectTransform.GetComponent<Button>(),OnLanguageSelect);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);

            // arg[0] must be a KeyValuePair<SystemLanguage, string>; the cast throws for anything
            // else.
            var language = (KeyValuePair<SystemLanguage, string>) arg[0];
            _lang.text = language.Value;
            _langId = language.Key;
        }

        void OnLanguageSelect()
        {
            // The language is switched before the event fires, so listeners already read the new
            // language.
            LocationManager.SwitchLanguage(_langId);
            DataModelBase<PlayerModel>.Instance.DispatchEvent("languageChange",null);
        }
    }

    public class Language : ListView
    {
        /// <summary>
        /// Template row found under "LanguageItem"; Reload builds the visible rows from it.
        /// </summary>
        private LanguageItem _languageItem;
        protected override void ParseComponent()
        {
            _languageItem = new LanguageItem();
            _languageItem.SetDisplayObject(Find("LanguageItem"));
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            var languages = new List<KeyValuePair<SystemLanguage, string>>()
            {
                new(SystemLanguage.English,"English"),
                new(SystemLanguage.Chinese,"简体中文"),
                new (SystemLanguage.Korean,"한국어"),
                new(SystemLanguage.ChineseTraditional,"繁體中文"),
                new (SystemLanguage.Japanese,"日本語")
            };
            
            // If the current language matches none of the five entries, index stays 0 and English
            // is the one removed.
            var index = 0;
            for (int i = 0; i < languages.Count; i++)
            {
                if (languages[i].Key == LocationManager.CurLanguage)
                {
                    index = i;
                    break;
                }
            }
            languages.RemoveAt(index);
            
            // Show gets the pair plus a flag that is true for every row but the last: with four
            // rows left, indices 0 to 2 get true and index 3 gets false.
            Reload(languages.Count, _languageItem, item => item.Show(languages[item.Index],item.Index < languages.Count - 1), true); 
        }
    }
}
