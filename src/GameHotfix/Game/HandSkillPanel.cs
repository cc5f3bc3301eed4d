/*
 * Shows up to four hand skills, loads their icons, and lets the player drag from a slot to aim a
 * skill before casting it through SkillActionMgr. ParseComponent and ParseComponentExt build
 * per-slot lists, indexed 0 to 3, that every later method reads by slot index. Refresh and the
 * RogueSelect event call UpdateView, which assigns hand rogues to slots and wires touch callbacks
 * per slot through HandleTouch. While dragging, the callbacks size and move a circle or rectangle
 * preview and gray it out when the position is invalid; on release they work out a world target
 * and cast. A per-slot timer key drives the cooldown display and blocks touches, and the shared
 * _selectCancel flag blocks releases after a cast or a battle-level change until the next touch
 * begins.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class HandSkillPanel : UIBaseView
    {
        /// <summary>
        /// Parallel lists: index i in each of these belongs to the same slot, because
        /// ParseComponentExt fills them all in one loop.
        /// </summary>
        private readonly List<UITouchListener> _skillListeners = new List<UITouchListener>();
        private readonly List<Image> _skillImages = new List<Image>();
        private readonly List<Image> _cds = new List<Image>();
        private readonly List<GameObject> _cancel = new List<GameObject>();
        private readonly List<Text> _timeTexts = new List<Text>();
        /// <summary>
        /// Zero means the slot is ready. Any other value is the FrameTimerHeap key of the running
        /// cooldown, which is what IsSkillInCD checks.
        /// </summary>
        private readonly List<uint> _timerKeys = new List<uint>();
        /// <summary>
        /// Remembers the sprite name last requested for each preview image, so SetTipsSprite can
        /// skip reloading an unchanged sprite.
        /// </summary>
        private readonly Dictionary<Image, string> _imgSprites = new Dictionary<Image, string>();
        private RectTransform _touchUI;

        private Image _touchCircle;
        private Image _touchRect;
        private Transform _skill1;
        private Transform _skill2;
        private Transform _skill3;
        private Transform _skill4;
        /// <summary>
        /// Set by a battle-level change and after each Release that gets past its guards. Cleared
        /// when a touch begins on a ready slot. While it is true, Release does nothing.
        /// </summary>
        private bool _selectCancel;
        
        /// <summary>
        /// The suffix is chosen by shape: 03 for Circle, 02 for RectH, 01 for FixedRect and RectV.
        /// The element is chosen by SkillKind 1 to 4.
        /// </summary>
        private const string BOUNDING_BOX_FIRE_01 = "bounding-box-fire-01";
        private const string BOUNDING_BOX_SOIL_01 = "bounding-box-soil-01";
        private const string BOUNDING_BOX_WATER_01 = "bounding-box-water-01";
        private const string BOUNDING_BOX_WOOD_01 = "bounding-box-wood-01";
        private const string BOUNDING_BOX_FIRE_02 = "bounding-box-fire-02";
        private const string BOUNDING_BOX_SOIL_02 = "bounding-box-soil-02";
        private const string BOUNDING_BOX_WATER_02 = "bounding-box-water-02";
        private const string BOUNDING_BOX_WOOD_02 = "bounding-box-wood-02";
        private const string BOUNDING_BOX_FIRE_03 = "bounding-box-fire-03";
        private const string BOUNDING_BOX_SOIL_03 = "bounding-box-soil-03";
        private const string BOUNDING_BOX_WATER_03 = "bounding-box-water-03";
        private const string BOUNDING_BOX_WOOD_03 = "bounding-box-wood-03";

        /// <summary>
        /// Paths are relative to the view root. ParseComponentExt then looks up the icon, timeText,
        /// cancel and cd children under each slot found here.
        /// </summary>
        protected override void ParseComponent()
        {
            _touchUI = Find<RectTransform>("touchUI");
            _touchCircle = Find<Image>("touchUI/touchCircle");
            _touchRect = Find<Image>("touchUI/touchRect");
            _skill1 = Find<Transform>("bot/skill1");
            _skill2 = Find<Transform>("bot/skill2");
            _skill3 = Find<Transform>("bot/skill3");
            _skill4 = Find<Transform>("bot/skill4");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            // The order of this list sets the slot indices: skill1 is index 0 and skill4 is index
            // 3.
            var skillTrans = new List<Transform>() { _skill1, _skill2, _skill3, _skill4 };
            foreach (var t in skillTrans)
            {
                // AddComponent attaches a new listener each time it runs, so this setup must run
                // once per view instance.
                _skillListeners.Add(t.gameObject.AddComponent<UITouchListener>());
                _skillImages.Add(t.Find("icon").GetComponent<Image>());
                _timeTexts.Add(t.Find("timeText").GetComponent<Text>());
                var c = t.Find("cancel").gameObject;
                // The cancel marker and the cooldown overlay start hidden.
                c.SetActive(false);
                _cancel.Add(c);
                var cd = t.Find("cd").GetComponent<Image>();
                cd.gameObject.SetActive(false);
                _cds.Add(cd);
                // A key of 0 marks each slot as off cooldown from the start.
                _timerKeys.Add(0);
            }
        }
        
        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            // UnRegisterEvent removes these with the same method delegates, so both lists must
            // stay in step.
            DataModelBase<RogueModel>.Instance.AddEventListener("RogueSelect",OnRogueSelect);
            DataModelBase<BattleModel>.Instance.AddEventListener("battleLevelChange",CancelSelect);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            DataModelBase<RogueModel>.Instance.RemoveEventListener("RogueSelect",OnRogueSelect);
            DataModelBase<BattleModel>.Instance.RemoveEventListener("battleLevelChange",CancelSelect);
        }

        private void CancelSelect(BaseEvent evt)
        {
            // A drag that spans the level change cannot cast, because Release checks this flag and
            // only a new touch begin clears it.
            _selectCancel = true;
            HideTouchUI();
        }
        
        private void OnRogueSelect(BaseEvent evt)
        {
            // The cast assumes the event object is always a Rogue. Only picks of hand skills
            // refresh the slots.
            var rogue = (Rogue) evt.EventObj;
            if (rogue.IsHandSkill())
            {
                UpdateView();
            }
        }
        

        protected override void Refresh(params object [] arg)
        {
            base.Refresh(arg);
            UpdateView();
            HideTouchUI();
        }

        private void UpdateView()
        {
            // Hand rogues fill the slots in list order. With two of them, slots 0 and 1 get skills
            // and slots 2 and 3 get null, which shows the "skill-lock" icon.
            Dictionary<RogueType, List<Rogue>> rogues = DataModelBase<RogueModel>.Instance.GetRogues();
            List<Rogue> skills = new List<Rogue>();
            if(rogues.ContainsKey(RogueType.Hand))
            {
                skills = rogues[RogueType.Hand];
            }
            
            // The loop is bounded by the slot count, four, not by the number of skills, so any
            // hand rogue past the fourth is never shown.
            for (var i = 0; i < _skillImages.Count; i++)
            {
                var rogue = skills.Count > i ? skills[i] : null;
                SetSkillRogue(i, rogue);
            }
        }
        
        /// <summary>
        /// Because the method is async void, callers do not wait for it, and this slot's touch
        /// handlers are attached only after its sprite load finishes.
        /// </summary>
        private async void SetSkillRogue(int idx, Rogue rogue)
        {
            var icon = "skill-lock";
            if (rogue != null)
            {
                var def = rogue.GetConfig();
                icon = def.Icon;
            }

            var img = _skillImages[idx];
            var sprite = await GameInit.Framework.Singleton<SpriteAtlasMgr>.Instance.LoadSprite("Skills", icon);
            img.sprite = sprite;
            _cancel[idx].SetActive(false);
            if (rogue != null)
            {
                HandleTouch(idx, rogue);
            }
        }

        /// <summary>
        /// Hides each direct child of the touch overlay, which covers the circle and rect previews,
        /// but leaves the overlay itself active.
        /// </summary>
        private void HideTouchUI()
        {
            foreach (Transform one in _touchUI)
            {
                one.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Outside a fight, touch works only during the HandDrag guide step. During a fight it
        /// works from the HandTips guide step onward, which relies on the order of the GuideId
        /// values.
        /// </summary>
        private bool TouchEnabled()
        {
            var guide =  DataModelBase<GuideModel>.Instance.GetCurrentGuide();
            if (!GameHotfix.Framework.Singleton<BattleManager>.Instance.IsFighting)
            {
                if (guide == GuideId.HandDrag)
                {
                    return true;
                }

                return false;
            }
            return guide >= GuideId.HandTips;
        }

        /// <summary>
        /// The config's integer HandType is cast to this enum. A value outside 1 to 5 matches no
        /// case, so it gives no preview and no cast.
        /// </summary>
        enum HandType
        {
            /// <summary>
            /// Auto casts on touch end with no aiming. Each of the other types shows a preview
            /// while dragging.
            /// </summary>
            Auto = 1,       
            Circle = 2,     
            // 按弹起位置为矩形中心（范围X坐标也是拖动而改变）
            RectH = 3,      
            // 固定释放矩形范围
            FixedRect = 4,  
            RectV = 5,      
        }
        
        /// <summary>
        /// The gray state is applied at once, before the async sprite load. Because this is async
        /// void, a quick move sequence can have several loads in flight.
        /// </summary>
        private async void SetTipsSprite(Image img, HandType type, bool isOk, int kind)
        {
            var sp = string.Empty;
            switch (type)
            {
                case HandType.Circle:
                    switch (kind)
                    {
                        case 1: sp = BOUNDING_BOX_FIRE_03; break;
                        case 2: sp = BOUNDING_BOX_SOIL_03; break;
                        case 3: sp = BOUNDING_BOX_WATER_03; break;
                        case 4: sp = BOUNDING_BOX_WOOD_03; break;
                    }
                    break;
                case HandType.RectH:
                    switch (kind)
                    {
                        case 1: sp = BOUNDING_BOX_FIRE_02; break;
                        case 2: sp = BOUNDING_BOX_SOIL_02; break;
                        case 3: sp = BOUNDING_BOX_WATER_02; break;
                        case 4: sp = BOUNDING_BOX_WOOD_02; break;
                    }
                    break;
                case HandType.FixedRect:
                case HandType.RectV:
                    switch (kind)
                    {
                        case 1: sp = BOUNDING_BOX_FIRE_01; break;
                        case 2: sp = BOUNDING_BOX_SOIL_01; break;
                        case 3: sp = BOUNDING_BOX_WATER_01; break;
                        case 4: sp = BOUNDING_BOX_WOOD_01; break;
                    }
                    break;
                    
            }
            img.gameObject.SetGray(!isOk);
            // The early return avoids a reload on every move frame when the sprite has not
            // changed. Otherwise Remove followed by Add replaces the cached name.
            if (_imgSprites.TryGetValue(img, out var name))
            {
                if (name == sp) return;
                _imgSprites.Remove(img);
            }
            _imgSprites.Add(img, sp);
            img.sprite = await ResourceManager.LoadAssetAsync<Sprite>($"HandImage/{sp}.png");
        }
        
        /// <summary>
        /// Each call clears the slot's old listeners, so repeated UpdateView calls do not stack
        /// handlers. The closures capture idx, rogue and def, so a slot keeps the rogue it was last
        /// wired with.
        /// </summary>
        private void HandleTouch(int idx, Rogue rogue)
        {
            HideTouchUI();
            var def = rogue.GetConfig();
            _skillListeners[idx].RemoveAllListeners();
            _skillListeners[idx].OnTouchBegin = position =>
            {
                // Begin and move are both gated on the guide state and on cooldown. A failed gate
                // shows no preview.
                if (!TouchEnabled())
                {
                    return;
                }
                if (IsSkillInCD(idx)) return;
                // A fresh touch on a ready slot re-arms Release after an earlier cast or level
                // change.
                _selectCancel = false;
                var type = (HandType) def.HandType;
                // Both previews are hidden first, so only the shape for this skill is visible.
                // Auto matches no case and shows nothing.
                _touchRect.gameObject.SetActive(false);
                _touchCircle.gameObject.SetActive(false);
                switch (type)
                {
                    case HandType.Circle:
                        _touchCircle.gameObject.SetActive(true);
                        var r = DataModelBase<SkillDataModel>.Instance.GetSkillData(rogue.ID).DamageRadius;
                        // The diameter is the radius times 200 UI units: DamageRadius 1.5 gives a
                        // 300 by 300 preview.
                        _touchCircle.rectTransform.sizeDelta = new Vector2(r * 200, r * 200);
                        // The preview starts in the invalid state, with the cancel marker shown
                        // and the image grayed, until a move reports a valid position.
                        _cancel[idx].SetActive(true);
                        SetTipsSprite(_touchCircle, type, false, def.SkillKind);
                        break;
                    case HandType.RectH:
                    case HandType.FixedRect :
                        _touchRect.gameObject.SetActive(true);
                        var data = DataModelBase<SkillDataModel>.Instance.GetSkillData(rogue.ID);
                        var width = data.DamageWidth;
                        var height = data.DamageHeight;
                        // The Vector3 is converted to a Vector2 sizeDelta, so z is dropped.
                        // DamageWidth 2 and DamageHeight 3 give a 200 by 300 rect.
                        _touchRect.rectTransform.sizeDelta = new Vector3(width * 100,height * 100, 1);
                        _cancel[idx].SetActive(true);
                        SetTipsSprite(_touchRect, type, false, def.SkillKind);
                        break;
                    case HandType.RectV:
                        _touchRect.gameObject.SetActive(true);
                        var data2 = DataModelBase<SkillDataModel>.Instance.GetSkillData(rogue.ID);
                        var height2 = data2.DamageHeight;
                        // RectV always spans a fixed width of 1080. Only the height comes from the
                        // skill data.
                        _touchRect.rectTransform.sizeDelta = new Vector3( 1080,height2 * 100, 1);
                        _cancel[idx].SetActive(true);
                        SetTipsSprite(_touchRect, type, false, def.SkillKind);
                        break;
                }
            };
            _skillListeners[idx].OnTouchMove = pos =>
            {
                if (!TouchEnabled())
                {
                    return;
                }
                if (IsSkillInCD(idx)) return;
                // Converts the touch point into touchUI local space through the UI camera. Every
                // bound below is in those units.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(_touchUI, pos,GameHotfix.Framework.Singleton<WindowManager>.Instance.UICamera, out var localPos);
                var type = (HandType) def.HandType;
                switch (type)
                {
                    case HandType.Circle:
                        _touchCircle.transform.localPosition = localPos;
                        var r = DataModelBase<SkillDataModel>.Instance.GetSkillData(rogue.ID).DamageRadius * 100f;
                        // The circle is valid while y lies strictly between top and bot. With
                        // DamageRadius 1, r is 100. A screen ratio of 2 then gives top -519.99997
                        // and bot -200.
                        var top = -419.99997f - r;
                        var bot = Utils.GetScreenRatio() * 100 + r - 500;
                        var isOk =  localPos.y > top && localPos.y < bot;
                        _cancel[idx].SetActive(!isOk);
                        SetTipsSprite(_touchCircle, type, isOk, def.SkillKind);
                        break;
                    case HandType.RectH: 
                        // x is clamped to ±419.99997 and y is fixed at -520, so only horizontal
                        // movement follows the finger.
                        var x1 = localPos.x;
                        var ox1 = 419.99997f;
                        if (localPos.x < -ox1)
                        {
                            x1 = -ox1;
                        }
                        else if (x1 > ox1)
                        {
                            x1 = ox1;
                        }
                        _touchRect.transform.localPosition = new Vector3(x1, -520, 0);
                        // Validity here depends only on TouchInside for this slot's listener, not
                        // on any position bound.
                        _cancel[idx].SetActive(_skillListeners[idx].TouchInside());
                        SetTipsSprite(_touchRect, type, !_skillListeners[idx].TouchInside(), def.SkillKind);
                        break;
                    case HandType.FixedRect:
                        // The FixedRect preview never moves; it only switches between the gray and
                        // normal state.
                        _touchRect.transform.localPosition = new Vector3(0, -520, 0);
                        SetTipsSprite(_touchRect, type, !_skillListeners[idx].TouchInside(), def.SkillKind);
                        _cancel[idx].SetActive(_skillListeners[idx].TouchInside());
                        break;
                    case HandType.RectV:
                        var yh = DataModelBase<SkillDataModel>.Instance.GetSkillData(rogue.ID).DamageHeight * 100;
                        // The RectV band is inclusive. With DamageHeight 2, yh is 200 and y1 is
                        // -519.99997. y2 is the screen ratio times 100, minus 450.
                        var y1 = -419.99997f - (yh / 2f);
                        var y2 = Utils.GetScreenRatio() * 100 - 450;
                        var isOk2 =  localPos.y >= y1 && localPos.y <= y2;
                        _touchRect.transform.localPosition = new Vector3(0, localPos.y, 0);
                        _cancel[idx].SetActive(!isOk2);
                        SetTipsSprite(_touchRect, type, isOk2, def.SkillKind);
                        break;
                }
            };
            // Read once while wiring, and used by both the cancel and the end callbacks.
            var handType = (HandType) def.HandType;
            // For non-Auto types, the cast happens in this callback, not in OnTouchEnd. Circle
            // re-checks its band first and drops the cast when the point is outside. Here the
            // boundary values themselves count as inside.
            _skillListeners[idx].OnTouchCancel = pos =>
            {
                _cancel[idx].SetActive(false);
                _touchRect.gameObject.SetActive(false);
                _touchCircle.gameObject.SetActive(false);
                switch (handType)
                {
                    case HandType.Auto:
                        return;
                    case HandType.Circle:
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(_touchUI, pos,GameHotfix.Framework.Singleton<WindowManager>.Instance.UICamera, out var localPos);
                        var range = DataModelBase<SkillDataModel>.Instance.GetSkillData(rogue.ID).DamageRadius * 100f;
                        if (localPos.y < -419.99997f - range ||localPos.y > range + Utils.GetScreenRatio() * 100 - 500)
                        {
                            return;
                        }
                        break;
                }
                Release(pos);
            };
            // For non-Auto types this callback only hides the previews. Only Auto casts from here.
            _skillListeners[idx].OnTouchEnd = pos =>
            {
                _cancel[idx].SetActive(false);
                _touchRect.gameObject.SetActive(false);
                _touchCircle.gameObject.SetActive(false);
                if (handType == HandType.Auto)
                {
                    Release(pos);
                }
            };

            // A local function that shares idx, rogue and def with the callbacks. It repeats the
            // guide check because cancel and end run without the begin and move gates.
            void Release(Vector3 pos)
            {
                if (!TouchEnabled())
                {
                    return;
                }
                if (_selectCancel) return;
                // Camera.main converts the touch into world space. Circle, RectH and RectV use it
                // for their targets.
                var worldPos = Camera.main.ScreenToWorldPoint(pos);
                switch ((HandType) def.HandType)
                {
                    case HandType.Auto:
                        // Auto targets Vector3.up scaled by the screen ratio, whatever the touch
                        // position.
                        DoSkill(idx, rogue, Vector3.up * Utils.GetScreenRatio());
                        break;
                    case HandType.Circle:
                        // A circle cast also ends the HandDrag guide step, which is the only step
                        // where TouchEnabled allows touch outside a fight.
                        DataModelBase<GuideModel>.Instance.EndGuide(GuideId.HandDrag);
                        DoSkill(idx, rogue, worldPos);
                        break;
                    case HandType.RectH:
                        // x is clamped to ±4.2 world units. y is -5.2 plus half the height, so
                        // DamageHeight 2 gives a target y of -4.2.
                        var x = worldPos.x;
                        var ox = 4.2f;
                        if (worldPos.x < -ox)
                        {
                            x = -ox;
                        }
                        else if (x > ox)
                        {
                            x = ox;
                        }
                        var y = -5.2f + DataModelBase<SkillDataModel>.Instance.GetSkillData(rogue.ID).DamageHeight / 2f;
                        DoSkill(idx, rogue, new Vector3(x, y, 0));
                        break;
                    case HandType.FixedRect:
                        // x is always 0. DamageHeight 3 gives fixedY = -4.3999996 + 1.5 =
                        // -2.8999996.
                        var fixedY = -4.3999996f + DataModelBase<SkillDataModel>.Instance.GetSkillData(rogue.ID).DamageHeight / 2f;
                        DoSkill(idx, rogue, new Vector3(0, fixedY, 0));
                        break;
                    case HandType.RectV:
                        // Scales world y by 100 to check the same band as OnTouchMove. For
                        // example, world y -3 gives uiY -300. With DamageHeight 2 the target y is
                        // -3 + 1 - 1 = -3.
                        var uiY = worldPos.y * 100f;
                        var halfHeight = DataModelBase<SkillDataModel>.Instance.GetSkillData(rogue.ID).DamageHeight / 2f;
                        var minY = -419.99997f - halfHeight * 100f;
                        var maxY = Utils.GetScreenRatio() * 100 - 450;
                        if (uiY < minY || uiY > maxY)
                        {
                            return;
                        }
                        DoSkill(idx, rogue, new Vector3(0, worldPos.y + halfHeight - 1f, 0));
                        break;
                }
                // Also reached when DoSkill returned early on cooldown or the type matched no
                // case. Either way, another release needs a new touch begin first.
                _selectCancel = true;
                _cancel[idx].SetActive(false);
            }
        }

        private bool IsSkillInCD(int idx)
        {
            // The only cooldown test: a nonzero timer key means the slot is busy.
            return _timerKeys[idx] != 0;
        }

        private void DoSkill(int idx, Rogue rogue, Vector3 targetPos = default)
        {
            // Returns before casting, so a slot cannot cast twice while its key is nonzero. The
            // cast passes the rogue's level to SkillActionMgr.
            if (IsSkillInCD(idx)) return;
            GameHotfix.Framework.Singleton<SkillActionMgr>.Instance.CastSkill(rogue.ID, targetPos, null, rogue.Level);
            // Each cast gets its own counter, captured by the timer closure below.
            var cd = 0f;
            _cds[idx].gameObject.SetActive(true);
            _cds[idx].fillAmount = 1f;
            // The timer fires every 100 ms and adds 0.1 to cd, so cd counts elapsed seconds. With
            // SkillCD 5, after 10 ticks cd is 1, the fill is 0.8 and the text shows 4. The level
            // config is read on every tick, so a level change during a cooldown takes effect at
            // once. The timer deletes itself and resets the key to 0 once the rounded-up remaining
            // time reaches 0.
            _timerKeys[idx] = FrameTimerHeap.AddTimer(100, 100, () =>
            {
                var cfg = rogue.GetLevelConfig();
                cd += 0.1f;
                _cds[idx].fillAmount = 1f - cd * 1f / cfg.SkillCD;
                var time = Mathf.CeilToInt(cfg.SkillCD - cd);
                _timeTexts[idx].text = time.ToString();
                if (time <=0)
                {
                    _cds[idx].gameObject.SetActive(false);
                    FrameTimerHeap.DelTimer(_timerKeys[idx]);
                    _timerKeys[idx] = 0;
                    _timeTexts[idx].text = string.Empty;
                }
            });
        }

        public override void Hide()
        {
            base.Hide();
            // Running timers are deleted and every key reset to 0. A cooldown in progress is
            // dropped, not resumed, on the next show.
            for (var i = 0; i < _timerKeys.Count; i++)
            {
                if (_timerKeys[i] != 0)
                {
                    FrameTimerHeap.DelTimer(_timerKeys[i]);
                }

                _timerKeys[i] = 0;
            }
            // Listeners come back only when UpdateView runs again and wires each slot that has a
            // rogue through HandleTouch.
            foreach (var listener in _skillListeners)
            {
                listener.RemoveAllListeners();
            }

            // Clears what the deleted timers would have cleared themselves: the overlays and the
            // countdown text.
            foreach (var image in _cds)
            {
                image.gameObject.SetActive(false);
            }
            
            foreach (var text in _timeTexts)
            {
                text.text = string.Empty;
            }
        }
    }
}
