/*
 * Settings alert dialog with several parts: sound and vibration toggles that flip saved flags in
 * LocalDataManager.SettingData, a language dropdown, a contact action that opens a prefilled mail
 * message, app and asset version labels, and a "gm" panel whose buttons select a map or add items.
 * ParseComponent first resolves each child by path, then ParseComponentExt wires the buttons and
 * fills the version labels. Each Refresh redraws the toggle icons from the saved flags and forces
 * the language list closed. A "languageChange" event from PlayerModel closes the list the same
 * way, while the select button toggles it open and shut.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class SettingDialogView : AlertDialogView
    {
        private Button _closeBtn;
        private Button _contactBtn;

        private Button _soundButtion;
        private Transform _soundOff;
        private Transform _soundOn;

        private Button _vibrateButtion;
        private Transform _vibrateOff;
        private Transform _vibrateOn;

        private GameObject _select;
        /// <summary>
        /// Language panel bound to the dropdown's child object; it is shown each time the dropdown
        /// opens.
        /// </summary>
        private Language _language;
        private Button _selectBtn;
        private Text _versionText;
        private Text _lang;

        /// <summary>
        /// Root of the "gm" panel; it and the controls below are wired in ParseComponentExt.
        /// </summary>
        private GameObject _gm;
        private InputField _mapInput;
        private Button _battleGo;
        private Button _goldAdd;
        private Button _diamondAdd;
        private Button _heroAdd;


        private Text _resVersionText;

        public SettingDialogView() : base("uiSettingDialog")
        {
        }

        protected override void ParseComponent()
        {
            _closeBtn = Find<Button>("SafeArea/BG/CloseBtn");
            _contactBtn = Find<Button>("SafeArea/ContactBtn");
            _soundButtion = Find<Button>("SafeArea/SoundButtion");
            _soundOff = Find<Transform>("SafeArea/SoundButtion/soundOff");
            _soundOn = Find<Transform>("SafeArea/SoundButtion/soundOn");

            _vibrateButtion = Find<Button>("SafeArea/VibrateButtion");
            _vibrateOff = Find<Transform>("SafeArea/VibrateButtion/vibrateOff");
            _vibrateOn = Find<Transform>("SafeArea/VibrateButtion/vibrateOn");

            _select = base.Find("SafeArea/language/select");
            _language = new Language();
            _language.SetDisplayObject(base.Find("SafeArea/language/select/Language"));
            _selectBtn = Find<Button>("SafeArea/language/selectBtn");
            _versionText = Find<Text>("SafeArea/language/version/versionText");
            _lang = Find<Text>("SafeArea/language/curSelect/lang");
            
            _resVersionText = Find<Text>("SafeArea/language/resVersion/resVersionText");
            
            _gm = base.Find("gm");
            _mapInput = Find<InputField>("gm/mapInput");
            _battleGo = Find<Button>("gm/battleGo");
            _goldAdd = Find<Button>("gm/goldAdd");
            _diamondAdd = Find<Button>("gm/diamondAdd");
            _heroAdd = Find<Button>("gm/heroAdd");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_closeBtn, CloseAlert);
            ListenButton(_contactBtn, OnContactUs);
            ListenButton(_soundButtion, OnSoundClick);
            ListenButton(_vibrateButtion, OnVibrateClick);
            ListenButton(_selectBtn, () => { OpenLanguageSelect(false); });
            // The version labels are filled once, when components are wired, and not on each
            // Refresh.
            _versionText.text = $": {Application.version}";
            _resVersionText.text = $":{AssetBundleMgr.LastestAssetVersion}";
            
            ListenButton(_battleGo, () =>
            {
                // The input text must parse as an integer, or int.Parse throws and no map is
                // selected. Values above GetMaxMap are clamped down to it: for example, 999 with a
                // maximum of 40 selects map 40.
                var index = int.Parse(_mapInput.text);
                index = Mathf.Min(index, MapModel.Instance.GetMaxMap());
                MapModel.Instance.SelectMap(index);
            });
            ListenButton(_goldAdd, () =>
            {
                // Each item button adds a fixed count of one item id under the "GM" source: 1000
                // here and for the next button, and 100 for the last one.
                ItemModel.Instance.Add("GM", 209001, 1000, true);
            });
            ListenButton(_diamondAdd, () =>
            {
                ItemModel.Instance.Add("GM", 209003, 1000, true);
            });
            ListenButton(_heroAdd, () => { ItemModel.Instance.Add("GM", 209013, 100, true); });
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            // Paired with the removal in UnRegisterEvent, so the handler lives only as long as the
            // dialog's event registration.
            PlayerModel.Instance.AddEventListener("languageChange", onLanguageChange);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            PlayerModel.Instance.RemoveEventListener("languageChange", onLanguageChange);
        }

        private void onLanguageChange(BaseEvent a)
        {
            // After a language change, the dropdown is closed rather than toggled.
            OpenLanguageSelect(true);
        }

        private void OnSoundClick()
        {
            // The flag is flipped, applied to SoundManager, and then saved so the choice persists.
            // UpdateView then redraws the on/off icons from the new value.
            LocalDataManager.SettingData.IsOpenGameSound = !LocalDataManager.SettingData.IsOpenGameSound;
            SoundManager.Instance.ChangeSoundSetting();
            LocalDataManager.SettingData.Save();
            UpdateView();
        }

        private void OnVibrateClick()
        {
            // Same flip, save and redraw cycle as sound, but there is no runtime manager to
            // notify.
            LocalDataManager.SettingData.IsOpenShock = !LocalDataManager.SettingData.IsOpenShock;
            LocalDataManager.SettingData.Save();
            UpdateView();
        }

        /// <summary>
        /// Toggles the language dropdown. With forceHide false, it inverts the select panel's
        /// current visibility. With forceHide true, it treats the panel as visible, so the panel
        /// always ends hidden. The arrow sprite is swapped to match, and the Language panel is
        /// shown only when opening.
        /// </summary>
        private async void OpenLanguageSelect(bool forceHide = false)
        {
            var active = _select.activeSelf;
            if (forceHide)
            {
                active = true;
            }

            // active holds the state before the change, so the panel flips to its opposite; for
            // example, a hidden panel (false) becomes shown.
            _select.SetActive(!active);

            var img = _selectBtn.GetComponent<Image>();
            // This method is async void, so the sprite arrives after the await. The panel
            // visibility has already changed before the arrow updates.
            var sp = await SpriteAtlasMgr.Instance.LoadSprite("Common",
                active ? "language-arrow-under" : "language-arrow-on");
            img.sprite = sp;
            if (!active)
            {
                _language.Show();
            }
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            UpdateView();
            // The dropdown starts closed on every refresh.
            OpenLanguageSelect(true);
        }

        private void UpdateView()
        {
            // Exactly one icon of each on/off pair is active, mirroring its saved flag.
            _soundOn.gameObject.SetActive(LocalDataManager.SettingData.IsOpenGameSound);
            _soundOff.gameObject.SetActive(!LocalDataManager.SettingData.IsOpenGameSound);
            _vibrateOn.gameObject.SetActive(LocalDataManager.SettingData.IsOpenShock);
            _vibrateOff.gameObject.SetActive(!LocalDataManager.SettingData.IsOpenShock);
        }

        private void OnContactUs()
        {
            var email = "feedback@studio.example";
            var subject = "TowerClient";
            var body = GetFeedbackBody();

            // The subject and body are joined into a mailto query. Uri escapes the spaces and line
            // breaks, and AbsoluteUri returns that escaped string for OpenURL.
            var uri = new System.Uri("mailto:" + email + "?subject=" + subject + "&&body=" + body);
            Application.OpenURL(uri.AbsoluteUri);
        }

        private string GetFeedbackBody()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append("My Suggestion/Feedback is");
            // Seven blank lines leave room for the user's own text above the device block.
            for (var i = 1; i <= 7; i++) builder.AppendLine();
            builder.AppendLine("Please Don't delete the information below");
            builder.AppendLine("=========");
            builder.AppendLine("    GameName   : " + Application.productName);
            builder.AppendLine("    GameVersion : " + Application.version);
            builder.AppendLine("    Device Model : " + SystemInfo.deviceModel);
            builder.AppendLine("    Platform         : " + Application.platform);
            builder.AppendLine("    OSversion      : " + SystemInfo.operatingSystem);
            // The UID is always written as the literal text "null".
            builder.AppendLine("    UID                : null");
            builder.AppendLine("    Region           : " + Application.systemLanguage);
            builder.AppendLine("=========");
            builder.AppendLine("Please Don't delete the information above");
            return builder.ToString();
        }
    }
}
