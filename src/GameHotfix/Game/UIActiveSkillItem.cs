/*
 * Prefab-backed tile for one active skill. AddToParent instantiates "uiActiveSkillItem" under a
 * parent. Refresh takes an ActiveSkillUnit as its first argument and redraws the icon, level,
 * lock, mask and red point from ActiveSkillModel, and a click opens that skill's dialog. Btn,
 * LevelText and RedPoint are exposed so containers can disable clicks or hide the red point on
 * equipped copies.
 */
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class UIActiveSkillItem : UIBaseView
    {
        private Button _btn;
        private GameObject _mask;
        private Transform _lock;
        private Text _levelText;
        private GameObject _redPoint;
        private Image _frame;
        private Image _icon;
        private ActiveSkillUnit _activeSkill;

        protected override void ParseComponent()
        {
            _frame = Find<Image>("frame");
            _icon = Find<Image>("icon");
            _btn = Find<Button>("btn");
            _mask = Find("mask");
            _lock = Find<Transform>("lock");
            _levelText = Find<Text>("level/levelText");
            _redPoint = Find("redPoint");
        }

        public Button Btn => _btn;
        public Transform LevelText => _levelText.transform;
        public GameObject RedPoint => _redPoint;

        public static async UniTask<UIActiveSkillItem> AddToParent(RectTransform parent)
        {
            return await AddToParent<UIActiveSkillItem>(ResPathUtils.GetUIPrefab("uiActiveSkillItem"),
                parent);
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btn, OnClick);
        }

        protected override void Refresh(params object[] arg)
        {
            // arg[0] must be an ActiveSkillUnit; otherwise the cast throws.
            _activeSkill = (ActiveSkillUnit)arg[0];
            UpdateView();
        }

        /// <summary>
        /// This method is async void, so the icon loads after the await. The level, lock, mask and
        /// red point are set only once the sprite arrives.
        /// </summary>
        private async void UpdateView()
        {
            var config = SkillConfig.Get(_activeSkill.ID);
            _icon.sprite = await SpriteAtlasMgr.Instance.LoadSprite("Skills", config.Icon);
            _levelText.text = "Lv." + ActiveSkillModel.Instance.GetLevel(_activeSkill.ID);

            // The lock shows while CheckUnLock fails. The mask shows only when CheckUnLock passes
            // but IsUnLock is still false, so at most one of the two is visible.
            _lock.gameObject.SetActive(!ActiveSkillModel.Instance.CheckUnLock(_activeSkill));
            var isUnlock = ActiveSkillModel.Instance.IsUnLock(_activeSkill.ID);
            _mask.gameObject.SetActive(!isUnlock && ActiveSkillModel.Instance.CheckUnLock(_activeSkill));
            _redPoint.SetActive(ActiveSkillModel.Instance.CheckUpgradeOrLear(_activeSkill));
        }

        private void OnClick()
        {
            DialogManager.ShowActiveSkillDialog(_activeSkill);
        }
    }
}
