/*
 * Runs the battle HUD: hero and boss health bars, the experience bar and level, gold and kill
 * counters, round text and a settings button, kept in step with events from the battle and rogue
 * models. RegisterEvent and UnRegisterEvent add and remove matching listener sets, so the two
 * lists must change together. The game is started from here, through a frame timer queued when the
 * hero unit is added. Pickups (gold, hp, rogue chests) fly from their world position to the HUD in
 * DOTween sequences, reusing hidden clones kept in two queues, and their reward is applied only
 * when the flight ends.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using GameInit.Framework;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    /// <summary>
    /// Window with id 2 on the bottom layer, named uiBattle through _uiName; the Find paths in
    /// ParseComponent are relative to its display object.
    /// </summary>
    public class UIBattleWindow :UIWindowBase
    {
        private HandSkillPanel _handSkillPanel;
        private RectTransform _bot;
        private Image _heroHpBar;
        private Image _skillItem;
        private BattleDamagePanel _battleDamagePanel;
        private BattleTouch _battleTouch;
        private RectTransform _top;

        /// <summary>
        /// Holds the ParticleSystem cached in ps, which plays whenever a flying gold, hp or rogue
        /// pickup lands.
        /// </summary>
        private Transform _eff_gold;
        private Transform _goldIcon; //飞的效果的金币位置
        private Text _battleGoldText; //战斗显示的金币
        private Transform _flyGold;
        private Text _killText;
        private Text _timeText;
        private Button _btnSetting;
        private GameObject _bossHp;
        private Image _bossHpBar;
        private GameObject _expLevel;
        private Image _expBar;
        private Text _battleLevel;
        private uint _timerKey;
        private ParticleSystem ps;

        /// <summary>
        /// Idle gold clones: AddSkillGold dequeues one or clones _flyGold, and the end of the
        /// coin's flight hides it and enqueues it again.
        /// </summary>
        private Queue<Transform> _flyGolds = new Queue<Transform>();
        /// <summary>
        /// Idle pickup icons shared by hp and rogue pickups; GetSkillItem sets sprite and scale on
        /// every reuse, so an item pooled as one type can be reused as the other.
        /// </summary>
        private Queue<Image> _flySkillItems = new Queue<Image>();
        public UIBattleWindow()
        {
            _uiName = "uiBattle";
        }

        /// <summary>
        /// Resolves child nodes by path; the three sub-panels get wrapper objects bound to their
        /// nodes, which Refresh shows and Hide hides together with this window.
        /// </summary>
        protected override void ParseComponent()
        {
            _handSkillPanel = new HandSkillPanel();
            _handSkillPanel.SetDisplayObject(Find("HandSkillPanel"));
            _bot = Find<RectTransform>("bot");
            _heroHpBar = Find<Image>("bot/hp/heroHpBar");
            _skillItem = Find<Image>("bot/hero/skillItem");
            _battleDamagePanel = new BattleDamagePanel();
            _battleDamagePanel.SetDisplayObject(Find("content/BattleDamagePanel"));
            _battleTouch = new BattleTouch();
            _battleTouch.SetDisplayObject(Find("BattleTouch"));
            _top = Find<RectTransform>("top");
            _eff_gold = Find<Transform>("top/eff_gold");
            _goldIcon = Find<Transform>("top/coin/goldIcon");
            _battleGoldText = Find<Text>("top/coin/goldIcon/battleGoldText");
            _flyGold = Find<Transform>("top/coin/flyGold");
            _killText = Find<Text>("top/kill/icon/killText");
            _timeText = Find<Text>("top/timeText");
            _btnSetting = Find<Button>("top/btnSetting");
            _bossHp = Find("top/bossHp");
            _bossHpBar = Find<Image>("top/bossHp/_/bossHpBar");
            _expLevel = Find("top/expLevel");
            _expBar = Find<Image>("top/expLevel/exp/expBar");
            _battleLevel = Find<Text>("top/expLevel/battleLevel");
        }


        protected override void InitWindowParam()
        {
            WindowId = 2;
            Layer = WindowLayer.Bottom;
        }

        /// <summary>
        /// Runs on the fields set by ParseComponent; _flyGold and _skillItem are hidden because
        /// they serve only as templates to clone.
        /// </summary>
        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnSetting, OnPauseClick);
            _bot.AdapterFullScreen();
            _top.AdapterFullScreen();
            ps = _eff_gold.GetComponent<ParticleSystem>();
            _flyGold.gameObject.SetActive(false);
            _skillItem.gameObject.SetActive(false);
        }


        private static void OnPauseClick()
        {
            DialogManager.ShowPauseDialog();
        }

        /// <summary>
        /// Dispatches the events registered to this handler by their Type string. Payloads are
        /// unboxed without checks, so a sender must pass the exact type each case expects; a wrong
        /// type throws InvalidCastException.
        /// </summary>
        private void OnBattleEvent(BaseEvent evt)
        {
            switch (evt.Type)
            {
                case "addHeroUnit":
                    // StartGame is deferred through a frame timer instead of running inside the
                    // addHeroUnit event.
                    FrameTimerHeap.AddTimer(100,0,OnStartGame);
                    break;
                case "battleGoldChange":
                    UpdateBattleGold();
                    break;
                case "battleExpChange":
                    UpdateExp();
                    break;
                case "addBossToStage":
                    // The boss bar takes the experience bar's place; UpdateView swaps them back at
                    // the next start.
                    _bossHp.SetActive(true);
                    _expLevel.SetActive(false);
                    break;
                case "removeMonsterUnit":
                    // Each monster removal asks the guide model to check the battle experience
                    // guide step before the kill count refreshes.
                    DataModelBase<GuideModel>.Instance.CheckGuide(GuideId.BattleExp);
                    UpdateBattleKill();
                    break;
                case "heroReliveSuccess":
                    UpdateHeroHp();
                    break;
                case "addSkillGold":
                    {
                        // Key is the gold amount, Value the world position the coin flies from.
                        var pair = (KeyValuePair<int, Vector3>)evt.EventObj;
                        AddSkillGold(pair.Key, pair.Value);
                    }
                    break;
                case "addSkillRogue":
                {
                    var pair = (Vector3)evt.EventObj;
                    AddSkillRogue(pair);
                }
                    break;
                case "addSkillHpPick":
                {
                    // Key is the heal rate passed to AddCurrentHpByRate, Value the world position
                    // of the pickup.
                    var pair = (KeyValuePair<float, Vector3>)evt.EventObj;
                    AddSkillHpPick(pair.Key, pair.Value);
                }
                    break;
                case "battleRoundChange":
                    _timeText.text = MonsterCreatorMgr.Instance.GetRoundShow();
                    break;
                
                default:
                    break;
            }
        }

        /// <summary>
        /// After BattleManager starts the game, UpdateView pulls every displayed value from the
        /// models, so the HUD is right even for values set before this point.
        /// </summary>
        private void OnStartGame()
        {
            BattleManager.Instance.StartGame();
            UpdateView();
            DataModelBase<GuideModel>.Instance.CheckGuide(GuideId.BattleTips1);
        }

        #region 生命周期

        /// <summary>
        /// heroBattleDamage and BossBattleDamage bypass OnBattleEvent and call the bar updaters
        /// directly, and battleLevelChange goes to OnBattleLevelChange; each pair added here must
        /// be removed with the same name and handler in UnRegisterEvent.
        /// </summary>
        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            DataModelBase<BattleModel>.Instance.AddEventListener("addHeroUnit", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.AddEventListener("addBossToStage", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.AddEventListener("battleGoldChange", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.AddEventListener("battleExpChange", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.AddEventListener("battleLevelChange", OnBattleLevelChange);
            DataModelBase<BattleModel>.Instance.AddEventListener("heroBattleDamage", UpdateHeroHp);
            DataModelBase<BattleModel>.Instance.AddEventListener("BossBattleDamage", UpdateBossHp);
            DataModelBase<BattleModel>.Instance.AddEventListener("removeMonsterUnit", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.AddEventListener("heroReliveSuccess", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.AddEventListener("addSkillGold", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.AddEventListener("addSkillRogue", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.AddEventListener("addSkillHpPick", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.AddEventListener("battleRoundChange", OnBattleEvent);
            DataModelBase<RogueModel>.Instance.AddEventListener("RogueSelect",OnRogueSelect);
        }

        protected override  void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            DataModelBase<BattleModel>.Instance.RemoveEventListener("addHeroUnit", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.RemoveEventListener("addBossToStage", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.RemoveEventListener("battleGoldChange", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.RemoveEventListener("battleExpChange", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.RemoveEventListener("battleLevelChange", OnBattleLevelChange);
            DataModelBase<BattleModel>.Instance.RemoveEventListener("heroBattleDamage", UpdateHeroHp);
            DataModelBase<BattleModel>.Instance.RemoveEventListener("BossBattleDamage", UpdateBossHp);
            DataModelBase<BattleModel>.Instance.RemoveEventListener("removeMonsterUnit", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.RemoveEventListener("heroReliveSuccess", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.RemoveEventListener("addSkillGold", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.RemoveEventListener("addSkillRogue", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.RemoveEventListener("addSkillHpPick", OnBattleEvent);
            DataModelBase<BattleModel>.Instance.RemoveEventListener("battleRoundChange", OnBattleEvent);
            DataModelBase<RogueModel>.Instance.RemoveEventListener("RogueSelect",OnRogueSelect);
        }

        /// <summary>
        /// Only picks whose config effect type is SkillAddBuffOnly get a visual here: the config's
        /// effect spawns on the hero's transform, offset 0.3 units down. Other types do nothing in
        /// this window.
        /// </summary>
        private void OnRogueSelect(BaseEvent evt)
        {
            var rogue = (Rogue) evt.EventObj;
            var conf = rogue.GetConfig();
            var enumTypeValue = (SkillType)conf.EffectType;
            switch (enumTypeValue)
            {
              case SkillType.SkillAddBuffOnly:
                {
                  Effect.CreateEffect(conf.Effect,
                      BattleManager.Instance.Hero.UnitTransform, Vector3.down * 0.3f, false);
                }
                  break;
            }
        }

        /// <summary>
        /// The settings button appears only once the guide model reports the guide is over.
        /// </summary>
        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            _battleDamagePanel.Show();
            _handSkillPanel.Show();
            _battleTouch.Show();
            _btnSetting.gameObject.SetActive(DataModelBase<GuideModel>.Instance.IsGuideOver());
        }

        /// <summary>
        /// Fill is current hp over max hp, e.g. 30 of 120 gives 0.25; the multiply by 1f forces
        /// float division if the hp values are integers. With no hero the bar shows full.
        /// </summary>
        private void UpdateHeroHp(BaseEvent a = null)
        {
            if (BattleManager.Instance.Hero != null)
            {
                var heroData = BattleManager.Instance.Hero.GetUnitData<HeroData>();
                _heroHpBar.fillAmount = heroData.CurHp * 1f / heroData.HpMax;
            }
            else
            {
                _heroHpBar.fillAmount = 1;
            }
            
        }

        /// <summary>
        /// 更新boss 血条
        /// </summary>
        /// <param name="evt"></param>
        private void UpdateBossHp(BaseEvent evt)
        {
            // The payload is the fill fraction itself, unboxed as a float; a null event leaves the
            // bar as it is.
            if (evt != null)
            {
                _bossHpBar.fillAmount = (float)evt.EventObj;
            }
        }

        private void UpdateBattleGold()
        {
            _battleGoldText.TweenTextNum(DataModelBase<BattleModel>.Instance.BattleGold);
        }


        private void UpdateBattleKill()
        {
            _killText.TweenTextNum(DataModelBase<BattleModel>.Instance.BattleKill);
        }

        private void UpdateView()
        {
            // The boss bar starts hidden; the experience bar starts shown and is refreshed.
            _bossHp.SetActive(false);
            _expLevel.SetActive(true);
            // Experience, level, hero hp, gold and kills are all read fresh from the models here.
            UpdateExpLevel();
            UpdateHeroHp();
            UpdateBattleGold();
            UpdateBattleKill();
        }

        private void UpdateExpLevel()
        {
            UpdateExp();
            UpdateLevel();
        }

        private void UpdateExp()
        {
            _expBar.fillAmount = DataModelBase<BattleModel>.Instance.GetExpPercent();
        }

        private void UpdateLevel(BaseEvent a = null)
        {
            _battleLevel.text = DataModelBase<BattleModel>.Instance.GetBattleLevel().ToString();
        }

        /// <summary>
        /// Bound to battleLevelChange; the level text updates at once, before any dialog logic.
        /// </summary>
        private void OnBattleLevelChange(BaseEvent a)
        {
            UpdateLevel();
            // Each battle level gained opens a rogue pick; its close checks for the next level
            // (then the battle is paused). A level gained in the fight waits a frame, so the kill
            // that wins or ends the battle opens none.
            if (!BattleManager.Instance.IsFighting) DialogManager.ShowRogueSelectDialog();
            else TimerHeap.AddTimer(0, 0, () =>
            {
                if (BattleManager.Instance.IsFighting) DialogManager.ShowRogueSelectDialog();
            });
        }
        #endregion
        /// <summary>
        /// Besides the window, hides the three sub-panels and deletes the timer under _timerKey,
        /// then resets the key to 0.
        /// </summary>
        public override void Hide()
        {
            base.Hide();
            _battleDamagePanel.Hide();
            _handSkillPanel.Hide();
            _battleTouch.Hide();
            TimerHeap.DelTimer(_timerKey);
            _timerKey = 0;
        }

        /// <summary>
        /// The world position goes to screen space through the main camera and back out through the
        /// UI camera, so the coin starts on screen over the pickup. The clone sits under _flyGold's
        /// parent, the same top/coin node as _goldIcon, so the icon's localPosition is a valid
        /// target for DOLocalMove.
        /// </summary>
        private void AddSkillGold(int num, Vector3 pos)
        {
            pos = Camera.main.WorldToScreenPoint(pos);
            pos = WindowManager.Instance.UICamera.ScreenToWorldPoint(pos);
            Transform gold = null;
            if (_flyGolds.Count > 0)
            {
                gold = _flyGolds.Dequeue();
            }
            else
            {
                // A new clone gets _flyGold's parent, unit scale and zero rotation; a pooled coin
                // keeps these from its first use.
                gold = UnityEngine.Object.Instantiate(_flyGold);
                gold.SetParent(_flyGold.parent);
                gold.localScale = Vector3.one;
                gold.localEulerAngles = Vector3.zero;
            }
            
            gold.gameObject.SetActive(true);
            gold.position = pos;
            // Timeline: at 0 the coin starts a 0.6 move; at 0.6, when it arrives, the particle
            // plays, num gold is added to the battle model and the coin goes back to the pool. The
            // gold total rises only on landing.
            Sequence sequence = DOTween.Sequence();
            sequence.AppendCallback(() =>
            {
                gold.DOLocalMove(_goldIcon.localPosition, 0.6f);
            }).AppendInterval(0.6f).AppendCallback(() =>
            {
                ps.Play();
                DataModelBase<BattleModel>.Instance.AddGold(num);
                gold.gameObject.SetActive(false);
                _flyGolds.Enqueue(gold);
            });
            
        }
        /// <summary>
        /// Picks the sprite and scale GetSkillItem applies to a pooled icon.
        /// </summary>
        private enum SkillItemType
        {
            Hp,
            Rogue,
        }

        /// <summary>
        /// Uses the same camera mapping and pooling as AddSkillGold. The item is shown and placed
        /// before the sprite load is awaited, and the scale is set after it: hp icons at 0.4, rogue
        /// chests at full size.
        /// </summary>
        private async UniTask<Image> GetSkillItem(Vector3 pos,SkillItemType type)
        {
            pos = Camera.main.WorldToScreenPoint(pos);
            pos = WindowManager.Instance.UICamera.ScreenToWorldPoint(pos);
            Image item;
            if (_flySkillItems.Count > 0)
            {
                item = _flySkillItems.Dequeue();
            }
            else
            {
                item = UnityEngine.Object.Instantiate(_skillItem);
                var itemTrans = item.transform;
                itemTrans.SetParent(_skillItem.transform.parent);
                itemTrans.localScale = Vector3.one;
                itemTrans.localEulerAngles = Vector3.zero;
            }
            item.gameObject.SetActive(true);
            item.transform.position = pos;
            switch (type)
            {
                case SkillItemType.Hp:
                    item.sprite = await SpriteAtlasMgr.Instance.LoadSprite("Icons", "drop-rice-balls");
                    item.transform.localScale = Vector3.one * 0.4f;
                    break;
                case SkillItemType.Rogue:
                    item.sprite = await SpriteAtlasMgr.Instance.LoadSprite("Icons", "random-treasure-chest");
                    item.transform.localScale = Vector3.one;
                    break;
            }

            return item;
        }

        /// <summary>
        /// async void: the sequence starts only after the sprite has loaded. The chest moves to its
        /// parent's origin over 0.8 and starts shrinking to zero at 0.5 for 0.3, so both end at
        /// 0.8. It then plays the particle, opens the rogue selection dialog and returns to the
        /// pool.
        /// </summary>
        private async void AddSkillRogue(Vector3 pos)
        {
            var item = await GetSkillItem(pos, SkillItemType.Rogue);
            var img = item;
            Sequence sequence = DOTween.Sequence();
            sequence.AppendCallback(() =>
            {
                img.transform.DOLocalMove(Vector3.zero, 0.8f);
            }).AppendInterval(0.5f).AppendCallback(
                () =>
                {
                    img.transform.DOScale(Vector3.zero, 0.3f);
                }).AppendInterval(0.3f).AppendCallback(() =>
            {
                ps.Play();
                DialogManager.ShowRogueSelectDialog();
                img.transform.gameObject.SetActive(false);
                _flySkillItems.Enqueue(img);
            });  
        }

        /// <summary>
        /// Same shape as AddSkillRogue over 0.7: the shrink starts at 0.4 (0.7 - 0.3), so it ends
        /// with the move. At 0.7 the particle plays and the hero heals by value through
        /// AddCurrentHpByRate.
        /// </summary>
        private async void AddSkillHpPick(float value, Vector3 pos)
        {
            var item = await GetSkillItem(pos, SkillItemType.Hp);
            var img = item;
            Sequence sequence = DOTween.Sequence();
            sequence.AppendCallback(() =>
            {
                   img.transform.DOLocalMove(Vector3.zero, 0.7f);
            }).AppendInterval(0.7f - 0.3f).AppendCallback(
                () =>
                {
                  
                    img.transform.DOScale(Vector3.zero, 0.3f);
                }).AppendInterval(0.3f).AppendCallback(() =>
            {
                ps.Play();
                var hero = BattleManager.Instance.Hero;
                // With no hero, or a hero without FighterData, the final callback stops here, so
                // no heal is applied and the later steps do not run.
                if(hero?.FighterData == null)
                    return;
                hero.GetUnitData<HeroData>().AddCurrentHpByRate(value);    
                img.transform.gameObject.SetActive(false);
                _flySkillItems.Enqueue(img);
            });
           
        }

    }
}
