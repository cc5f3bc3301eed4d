/*
 * Shows a tutorial overlay for one guide id and lets the real UI underneath keep working. Refresh
 * takes the id from its arguments, can hold a delay button up for a while, then shows an NPC
 * speech panel and the child of the step container named by the guide key, with a pulsing finger
 * or a looping drag demo aimed at that step's hole. Clicks and presses on the window are raycast
 * again and passed on to an element below the overlay. The guide ends through GuideModel and the
 * window closes when a passed-on button is clicked, the mask is tapped on a non-forced guide, the
 * auto-play timer fires, or GuideModel raises guideOver for the same id.
 */
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class UIGuideWindow : UIWindowBase
    {
        /// <summary>
        /// Shown only while the optional delay from the arguments runs. PassEvent treats it like
        /// the mask.
        /// </summary>
        private Button _delay;
        private Button _mask;
        private Transform _step;
        private Transform _fingerPoint;
        private Transform _finger;
        private Transform _drag;
        private Transform _model;
        private Transform _holeTip;
        private RectTransform _npc;
        private Text _npcWords;
        private UITouchListener _touch;
        /// <summary>
        /// Copied from the config in ShowStep. When true, mask taps do not close the guide and
        /// PassEvent skips the mask.
        /// </summary>
        private bool _forceGuide;
        private int _guideId;
        /// <summary>
        /// Text form of the converted guide id. It is the key into _steps and is matched against
        /// the '|'-separated names of the drag model children.
        /// </summary>
        private string _guideKey;
        private Sequence _dragSeq;
        private Sequence _fingerSeq;
        private Sequence _fingerPointSeq;
        /// <summary>
        /// Auto-play timer from AutoToNext. CloseGuide kills it.
        /// </summary>
        private Tween _tween;
        private Image _npcImg;
        
        /// <summary>
        /// Filled once in ParseComponentExt and keyed by child GameObject name, so two step
        /// children with the same name make Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, Transform> _steps = new Dictionary<string, Transform>();
        /// <summary>
        /// Millisecond timestamp of the last Refresh, read by CheckTimeValid.
        /// </summary>
        private long _startTime;

        public UIGuideWindow() {
            _uiName = "uiGuide";
        }

        protected override void ParseComponent() {
            _delay = Find<Button>("delay");
            _mask = Find<Button>("mask");
            _step = Find<Transform>("step");
            _fingerPoint = Find<Transform>("fingerPoint");
            _finger = Find<Transform>("finger");
            _drag = Find<Transform>("drag");
            _model = Find<Transform>("drag/model");
            _holeTip = Find<Transform>("holeTip");
            _npc = Find<RectTransform>("npc");
            _npcWords = Find<Text>("npc/npcWords");
        }

        protected override void InitWindowParam() {
            WindowId = (uint)UIWindowId.UI_GUIDE;
            Layer = WindowLayer.Guide;
        }

        protected override void ParseComponentExt() {
            base.ParseComponentExt();
            _npcImg = _npc.GetComponent<Image>();
            // The window root receives clicks and presses through this listener, and PassEvent
            // forwards them to the UI underneath.
            _touch = DisplayObject.AddComponent<UITouchListener>();
            _touch.OnClick = OnPointerClick;
            _touch.OnTouchDown = OnPointerDown;

            foreach (Transform c in _step) {
                _steps.Add(c.name, c);
                (c as RectTransform).AdapterFullScreen();
            }

            _mask.onClick.AddListener(OnMaskClick);
            // Both finger loops start once and run for the life of the window. ShowStep only
            // changes whether they are visible.
            PlayFingerAni();
        }

        
        
        /// <summary>
        /// Ignored on forced guides and in the first 500 ms after Refresh. Otherwise it ends the
        /// guide and, for AutoPlay 2, chains to the next guide just as AutoToNext does. _guideId is
        /// still set after CloseGuide, so the config lookup still works.
        /// </summary>
        private void OnMaskClick() {
            if (_forceGuide) {
                return;
            }
            if (!CheckTimeValid()) {
                return;
            }
            CloseGuide();
            var guideCfg = GetGuideCfg();
            if (guideCfg.AutoPlay == 2) {
                GuideModel.Instance.CheckGuide(guideCfg.Next);
            }
        }

        protected override void RegisterEvent() {
            base.RegisterEvent();
            GuideModel.Instance.AddEventListener("guideOver", OnGuideOver);
        }
        
        protected override void UnRegisterEvent() {
            base.UnRegisterEvent();
            GuideModel.Instance.RemoveEventListener("guideOver", OnGuideOver);
        }

        /// <summary>
        /// The event carries the ended guide id as an int. Any id other than the one on screen is
        /// ignored.
        /// </summary>
        private void OnGuideOver(BaseEvent evt) {
            var id = (int)evt.EventObj;
            if (_guideId == id) {
                CloseGuide();
            }
        }

        private GuideDef GetGuideCfg() {
            var guideCfg = GuideConfig.Get(_guideId);
            return guideCfg;
        }

        /// <summary>
        /// Each phase starts its tweens from a callback and then waits 0.5 s, so a full pulse takes
        /// 1 s and repeats without end. Any previous sequence is killed first so loops never stack.
        /// </summary>
        private void PlayFingerAni() {
            _fingerPointSeq?.Kill();
            _fingerPointSeq = DOTween.Sequence()
                .AppendCallback(() => {
                    _fingerPoint.DoFadeIn(0.5f);
                    _fingerPoint.DOScale(0.9f, 0.5f);
                })
                .AppendInterval(0.5f)
                .AppendCallback(() => {
                    _fingerPoint.DoFadeOut(0.5f);
                    _fingerPoint.DOScale(1, 0.5f);
                })
                .AppendInterval(0.5f)
                .SetLoops(-1);

            _fingerSeq?.Kill();
            _fingerSeq = DOTween.Sequence()
                .AppendCallback(() => {
                    _finger.DOScale(0.5f, 0.5f);
                })
                .AppendInterval(0.5f)
                .AppendCallback(() => {
                    _finger.DOScale(1, 0.5f);
                })
                .AppendInterval(0.5f)
                .SetLoops(-1);
        }

        /// <summary>
        /// ShowGuide is async void and sets _guideId before its first await. Because of that,
        /// AutoToNext already sees the new id. The auto-play timer and the 500 ms click guard both
        /// start now, before any delay has finished.
        /// </summary>
        protected override void Refresh(params object[] arg) {
            base.Refresh(arg);
            ShowGuide(arg);
            AutoToNext();
            _startTime = DateUtils.GetMilliseconds();
        }


        /// <summary>
        /// AutoPlay 1 closes the guide after AutoPlayTime seconds. AutoPlay 2 also calls CheckGuide
        /// on Next. Any other value, or a missing config, starts no timer.
        /// </summary>
        private void AutoToNext() {
            var cfg = GetGuideCfg();
            if (cfg != null) {
                switch (cfg.AutoPlay) {
                    case 1:
                        _tween = DOTween.Sequence().AppendInterval(cfg.AutoPlayTime)
                            .AppendCallback(() => {
                                CloseGuide();
                            });
                    break;
                    case 2:
                        _tween = DOTween.Sequence().AppendInterval(cfg.AutoPlayTime)
                        .AppendCallback(() => {
                            CloseGuide();
                            GuideModel.Instance.CheckGuide(cfg.Next);
                        });
                        break;
                }
            }
        }
        
        /// <summary>
        /// args[0] is the guide id and args[2] is an optional delay in milliseconds. args[1] is not
        /// read here. For example, {5, x, 800} shows the delay button for 800 ms before the NPC and
        /// the step appear.
        /// </summary>
        private async void ShowGuide(params object[] args) {
            _guideId = (int) args[0];
            _guideKey = GuideModel.Instance.ConvertGuideId(_guideId).ToString();
            _delay.gameObject.SetActive(false);
            if (args.Length > 2) {
                _delay.gameObject.SetActive(true);
                await UniTask.Delay((int) args[2]);
                _delay.gameObject.SetActive(false);
            }
            ShowNpc();
            ShowStep();
        }


        /// <summary>
        /// Hides every step and then shows the one whose name equals _guideKey. If no step matches,
        /// or the step has no holeImage child, all pointers stay hidden.
        /// </summary>
        private void ShowStep() {
            foreach (var item in _steps) {
                item.Value.gameObject.SetActive(false);
            }
            var cfg = GetGuideCfg();
            _forceGuide = cfg.Force;
            if (_steps.TryGetValue(_guideKey, out var step)) {
                step.gameObject.SetActive(true);
                var hole = step.Find("holeImage");
                if (!hole) {
                    _finger.gameObject.SetActive(false);
                    _fingerPoint.gameObject.SetActive(false);
                    _drag.gameObject.SetActive(false);
                    return;
                }
                // Adds the step's offset to the hole's offset to place the pointers in the space
                // of the step's parent. The result matches the hole only when the step itself is
                // not scaled or rotated.
                var holePos = hole.localPosition;
                var stepPos = step.localPosition;
                _drag.gameObject.SetActive(false);
                _finger.gameObject.SetActive(false);
                _fingerPoint.gameObject.SetActive(false);
                // Finger 1 shrinks _holeTip from scale 10 to 1 onto the hole while the hole fades
                // in. After 0.5 s it swaps the tip for the finger and the finger point at the same
                // spot. Finger 2 runs the drag loop. Any other value shows no pointer.
                switch (cfg.Finger) {
                    case 1:
                        DOTween.Sequence()
                            .AppendCallback(() => {
                                _holeTip.gameObject.SetActive(true);
                                _holeTip.localPosition = stepPos + holePos;
                                _holeTip.localScale = Vector3.one * 10f;
                                _holeTip.DOScale(Vector3.one, 0.5f);
                                hole.DoFadeIn(0.5f);
                            })
                            .AppendInterval(0.5f)
                            .AppendCallback(() => {
                                _holeTip.gameObject.SetActive(false);
                                _finger.gameObject.SetActive(true);
                                _fingerPoint.gameObject.SetActive(true);
                                _finger.localPosition = stepPos + holePos;
                                _fingerPoint.localPosition = stepPos + holePos;
                            });
                        break;
                    case 2:
                        _drag.gameObject.SetActive(true);
                        _drag.localScale = Vector3.one;
                        // Removes tweens left on the drag transform by an earlier loop before a
                        // new loop starts.
                        DOTween.Kill(_drag);
                        _dragSeq?.Kill();
                        // Each 1.6 s cycle snaps the drag to the hole, then moves it to the step's
                        // "target" child over 1.2 s while it grows. At 0.8 s it starts to shrink.
                        // The step must have a "target" child, because it is looked up on every
                        // cycle.
                        _dragSeq = DOTween.Sequence()
                                          .AppendCallback(() => {
                                              _drag.localPosition = stepPos + holePos;
                                              _drag.DOScale(1.2f, 1.56f);
                                              var targetPos = step.Find("target").localPosition;
                                              _drag.DOLocalMove(targetPos + stepPos, 1.2f);
                                          })
                                          .AppendInterval(0.8f)
                                          .AppendCallback(() => {
                                              _drag.DOScale(0.8f, 0.8f);
                                          })
                                          .AppendInterval(0.8f)
                                          .SetLoops(-1);

                        // A model child is shown when any '|'-separated part of its name equals
                        // the key exactly. For example, "3|7" is shown for keys "3" and "7" but
                        // not for "37".
                        foreach (Transform item in _model) {
                            var name = item.gameObject.name.Split('|');
                            item.gameObject.SetActive(name.Contains(_guideKey));
                        }
                        break;
                }
            } else {
                _finger.gameObject.SetActive(false);
                _fingerPoint.gameObject.SetActive(false);
                _drag.gameObject.SetActive(false);
            }
        }

        
        /// <summary>
        /// WordsType 0 hides the panel. Types 1 and 2 fill the shared panel and pick the first or
        /// second frame sprite. Type 3 animates the step's own "npc" child. Other values leave the
        /// panel as it was.
        /// </summary>
        private async void ShowNpc() {
            var cfg = GetGuideCfg();
            if (cfg != null) {
                switch (cfg.WordsType) {
                    case 0:
                        _npc.gameObject.SetActive(false);
                        break;
                    case 1:
                        case 2:
                        _npc.gameObject.SetActive(false);
                        _npcWords.text = LocationManager.GetLanguage(cfg.Words);
                        var npcImg = cfg.WordsType == 1 ? "leadframe" : "leadframe-02";
                        // The panel stays hidden until the sprite has loaded.
                        _npcImg.sprite = await SpriteAtlasMgr.Instance.LoadSprite("Guide", npcImg);
                        // The panel is made active far off screen for 0.1 s, so the text rect can
                        // be laid out before its height is read below.
                        _npc.localPosition = Vector3.left * 10000;
                        DOTween.Sequence().AppendInterval(0.02f).AppendCallback(() => {
                            _npc.gameObject.SetActive(true);
                        }).AppendInterval(0.1f).AppendCallback(() => {
                            _npc.DoFadeIn(0.3f);
                            _npc.localPosition = new Vector3(0, cfg.NPCY);
                            var baseHeight = 420;
                            // Width is fixed at 900. Height is 420 plus the text height, with at
                            // least 40 for the text. For example, a 130-high text gives 550 and a
                            // 20-high text gives 460.
                            _npc.sizeDelta = new Vector2(900, baseHeight + Mathf.Max(40, _npcWords.rectTransform.sizeDelta.y));
                            
                            var pos2 = new Vector3(0, -120, 0);
                            _npcWords.transform.localPosition = pos2;
                        });
                        break;
                    case 3:
                        _npc.gameObject.SetActive(false);
                        // The indexer throws if no step has this key.
                        var npc = _steps[_guideKey].Find("npc");
                        npc.gameObject.SetActive(false);
                        // Timeline: wait 0.3 s, then fade in while growing to 1.2. At 0.8 s it
                        // settles to 1, and at 2.5 s it fades out over 0.5 s.
                        DOTween.Sequence()
                        .AppendInterval(0.3f)
                        .AppendCallback(() => {
                            npc.gameObject.SetActive(true);
                            npc.DoFadeIn(0.5f);
                            npc.DOScale(Vector3.one * 1.2f, 0.5f);
                        })
                        .AppendInterval(0.5f)
                        .AppendCallback(() => {
                            npc.DOScale(Vector3.one * 1f, 0.3f);
                        })
                        .AppendInterval(1.7f)
                        .AppendCallback(() => {
                            npc.DoFadeOut(0.5f);
                        });
                        break;
                }
            }
        }
        
        /// <summary>
        /// Strictly more than 500 ms must have passed since Refresh.
        /// </summary>
        private bool CheckTimeValid() {
            return DateUtils.GetMilliseconds() - _startTime > 500;
        }

        /// <summary>
        /// Clicks in the first 500 ms are dropped. Later clicks go to the first button under the
        /// overlay.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) {
            if (!CheckTimeValid()) {
                return;
            }
            PassEvent(eventData, ExecuteEvents.pointerClickHandler, 0);
        }

        /// <summary>
        /// Presses are forwarded right away, with no time guard.
        /// </summary>
        private void OnPointerDown(PointerEventData eventData) {
            PassEvent(eventData, ExecuteEvents.pointerDownHandler, 1);
        }

        /// <summary>
        /// 事件穿透
        /// </summary>
        private void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function, int type)
            where T : IEventSystemHandler {
            // Walks every raycast hit in order and skips the object the pointer first hit. A click
            // goes to the first hit with a Button: it ends the guide first, and if that button is
            // the mask it also runs OnMaskClick. A press goes to the first hit with a
            // UITouchListener. After the mask or delay has been passed, the walk stops at the next
            // hit that is neither, so only one element below them is tried.
            List<RaycastResult> raycastResults = new List<RaycastResult>();
            EventSystem.current.RaycastAll(data, raycastResults);
            var temp = data.pointerCurrentRaycast.gameObject;
            var next = false;
            foreach (var item in raycastResults) {
                if (item.gameObject == _mask.gameObject || item.gameObject == _delay.gameObject) {
                    next = true;
                }
                if (temp != item.gameObject) {
                    if (_forceGuide && item.gameObject == _mask.gameObject) {
                        continue;
                    }
                    switch (type) {
                        case 0:
                            var button = item.gameObject.GetComponent<Button>();             
                            if (button != null) {
                                CloseGuide();
                                ExecuteEvents.Execute(item.gameObject, data, function);
                                if (item.gameObject == _mask.gameObject) {
                                    OnMaskClick();
                                }
                                return;
                            }
                            break;
                        case 1:
                            var touch = item.gameObject.GetComponent<UITouchListener>();             
                            if (touch != null) {
                                ExecuteEvents.Execute(item.gameObject, data, function);
                                return;
                            }
                            break;
                    }
                }
                if (next) {
                    if (item.gameObject != _mask.gameObject && item.gameObject != _delay.gameObject) {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Ends the guide in the model, closes the window and drops the auto-play timer. The finger
        /// and drag loops are not killed here.
        /// </summary>
        private void CloseGuide() {
            GuideModel.Instance.EndGuide(_guideId);
            WindowManager.Instance.CloseWindow(this);
            _tween?.Kill();
            _tween = null;
        }
    }
}
