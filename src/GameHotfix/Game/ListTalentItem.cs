/*
 * Draws one row of the talent tree and opens or closes the upgrade popup for its talent. Refresh
 * takes the definition and the total row count from ListTalent, and the row redraws itself again
 * on each "UpdateTalent" event. A null definition draws an empty row that shows only the blue link
 * node. Clone is how the list makes further rows from the template.
 */
using GameInit.Framework;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class ListTalentItem : ListItemBase
    {
        private Button _btnClose;
        private Transform _blueNode;
        private GameObject _content;
        private GameObject _level;
        private Text _lv;
        private GameObject _root;
        private GameObject _topNode;
        private GameObject _topLine;
        private Button _btnTalent;
        private GameObject _redDot;

        /// <summary>
        /// Stays null for rows that have no talent. UpdateView checks for this case and draws an
        /// empty row.
        /// </summary>
        private TalentDef _talentDef;
        /// <summary>
        /// Row count from the list, used only to find the last row.
        /// </summary>
        private int _totalCount; 
        private Image _imgTalent;

        protected override void ParseComponent()
        {
            _btnClose = Find<Button>("btnClose");
            _blueNode = Find<Transform>("BlueNode");
            _content = Find("content");
            _level = Find("content/level");
            _lv = Find<Text>("content/level/lv");
            _root = Find("content/root");
            _topNode = Find("content/root/topNode");
            _topLine = Find("content/root/topLine");
            _btnTalent = Find<Button>("content/root/btnTalent");
            _redDot = Find("content/redDot");
        }
        public override ListItemBase Clone(GameObject instance)
        {
            ListTalentItem item = new ListTalentItem();
            item.SetDisplayObject(instance);
            return item;
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnTalent, OnTalentUpgradeClick);
            _imgTalent = _btnTalent.gameObject.GetComponent<Image>();
            ListenButton(_btnClose, OnTalentUpgradeClose);
        }
        
        /// <summary>
        /// The button's world position goes with the definition, so the popup can place itself at
        /// this row.
        /// </summary>
        private void OnTalentUpgradeClick()
        {
            TalentModel.Instance.OpenTalentUpgrade(_talentDef, _btnTalent.transform.position);
        }
        
        private void OnTalentUpgradeClose()
        {
            TalentModel.Instance.CloseTalentUpgrade();
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            TalentModel.Instance.AddEventListener("UpdateTalent", OnUpdateTalent);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            TalentModel.Instance.RemoveEventListener("UpdateTalent", OnUpdateTalent);
        }

        private void OnUpdateTalent(BaseEvent evt)
        {
            UpdateView();
        }

        protected override void Refresh(params object[] arg)
        { 
            base.Refresh(arg);
            // Expects exactly two arguments in this order, a TalentDef or null and then an int
            // count. A wrong type throws an InvalidCastException.
            _talentDef = (TalentDef)arg[0];
            _totalCount = (int)arg[1];
            UpdateView();
        }

        /// <summary>
        /// This is async void, so everything after the sprite await runs only once the icon has
        /// loaded, and load errors are not passed back to the caller.
        /// </summary>
        private async void UpdateView()
        {
            _content.SetActive(_talentDef != null);
            // Hides the line to the next row on the last row. For example, with a count of 10,
            // Index 9 hides the line.
            _topLine.SetActive(Index != _totalCount -1);
            if (_talentDef != null)
            {
                _imgTalent.sprite = await GameInit.Framework.Singleton<SpriteAtlasMgr>.Instance.LoadSprite("Icons", _talentDef.Icon);
                // Shows the level badge on every third row starting at Index 3. For example, Index
                // 3 gives 2 % 3 = 2, so it shows, and Index 6 gives 5 % 3 = 2, so it shows. Index
                // 0 gives -1 % 3 = -1, so it stays hidden.
                _level.SetActive((Index - 1) % 3 == 2);
                _lv.text = _talentDef.LevelNeed.ToString();
                var status = TalentModel.Instance.GetTalentStatus(_talentDef);
                _root.SetGray(status != TalentStatus.Unlock);
                _level.SetGray(_talentDef.LevelNeed > PlayerModel.GetLevel());
                // The red dot needs the talent to be Waiting and CheckUpgrade() to return 0.
                _redDot.SetActive(status == TalentStatus.Waiting && TalentModel.Instance.CheckUpgrade() == 0);
                _blueNode.gameObject.SetActive(status == TalentStatus.Unlock);
                bool isPrevious = _talentDef.ID == LocalDataManager.TalentData.PreviousId;
                _topNode.SetActive(isPrevious);
                // The Y scale is always negative, so the blue node is mirrored vertically. The
                // previous talent's node is shortened to 0.8.
                _blueNode.transform.localScale = new Vector3(1, isPrevious ? -0.8f : -1, 1);
            }
            else
            {
                // An empty row still shows the link node whenever any PreviousId is recorded.
                _blueNode.gameObject.SetActive(LocalDataManager.TalentData.PreviousId != 0);
                _blueNode.transform.localScale = new Vector3(1, -1, 1);
            }
        }
    }
}
