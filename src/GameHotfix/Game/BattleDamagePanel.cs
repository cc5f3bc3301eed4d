/*
 * Shows floating damage numbers over the battle view for the monster and hero damage events that
 * BattleModel raises. Each event is turned into a pooled DamageText, placed at the panel-local
 * point of the hit's world position. When a text finishes, its callback puts it back in the queue.
 * Hero hits are summed and shown in batches, while healing is shown at once. Refresh and Hide both
 * hide the texts on screen and drop any unfinished hero batch.
 */
using System;
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    

    public class BattleDamagePanel : UIBaseView
    {
      

        private Queue<DamageText> damageTexts = new Queue<DamageText>();
        private List<DamageText> curDamageTextes = new List<DamageText>();


        /// <summary>
        /// Template bound to the "DamageText" child; it stays hidden, and new pooled texts are
        /// cloned from its display object.
        /// </summary>
        private DamageText _damageText;
        private long _lastTime = 0;
        private long _reportGapTime = 0;
        private DamageReport _heroDamageReport;
        protected override void ParseComponent()
        {
            _damageText = new DamageText();
            _damageText.SetDisplayObject(Find("DamageText"));
        }

        protected override void ParseComponentExt()
        {
            _damageText.Hide();
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            BattleModel.Instance.AddEventListener("monsterBattleDamage", OnDamage);
            BattleModel.Instance.AddEventListener("heroBattleDamage", OnHeroDamage);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            BattleModel.Instance.RemoveEventListener("monsterBattleDamage", OnDamage);
            BattleModel.Instance.RemoveEventListener("heroBattleDamage", OnHeroDamage);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            Clear();
        }

        private void OnHeroDamage(BaseEvent evt)
        {
            // Time is kept modulo 1,000,000 ms, so it wraps every 1000 seconds; the Math.Max below
            // turns a wrap, such as 999900 followed by 100, into a zero gap rather than a negative
            // one.
            long time = DateUtils.GetMilliseconds()%1000000;
            // Only the first hero hit ever received sets the clock here, so its gap is 0; Clear
            // does not reset _lastTime.
            if (_lastTime == 0)
            {
                _lastTime = time;
            }
            DamageEvent eventData = (DamageEvent) evt;
            if (eventData.DamageReport.Damage < 0)
            {
                // 负伤害(治疗)立即播放
                OnDamage(eventData);
                return;
            }
            _reportGapTime += Math.Max(0,time - _lastTime);
            _lastTime = time;
            
            // The first hit of a batch starts the summed report; every hit is added to it.
            if (_heroDamageReport == null)
            {
                _heroDamageReport = new DamageReport();
                _heroDamageReport.SetData(0, true);
            }
            _heroDamageReport.SetData(_heroDamageReport.Damage + eventData.DamageReport.Damage, true);
            // Once more than 500 ms of gaps has piled up, the summed report (with the hit that
            // crosses the line) is shown and the batch restarts.
            if (_reportGapTime > 500)
            {
                // The event's report is replaced with the sum, so the text shown and the report
                // later passed to CollectReport are the summed one. For example, hits 200 ms apart
                // give running gaps of 0, 200, 400 and 600, so the fourth hit shows the sum of all
                // four.
                eventData.DamageReport = _heroDamageReport;
                OnDamage(eventData);
                _heroDamageReport = null;
                _reportGapTime = 0;
            }
        }

        private void OnDamage(BaseEvent evt)
        {
            DamageEvent eventData = (DamageEvent) evt;
            if (eventData == null)
            {
                return;
            }
            
            Vector3 position = eventData.Position;
            DamageReport damageReport = eventData.DamageReport;
            // Returns before the pool is touched, so no pooled text is used up while there is no
            // UI camera.
            if (!WindowManager.Instance.UICamera)
            {
                return;
            }

            DamageText damageText = null;
            if (damageTexts.Count > 0)
            {
                damageText = damageTexts.Dequeue();
            }
            else
            {
                // The pool is empty, so the template is cloned and parented to this panel, which
                // makes localPos valid for the clone.
                damageText = new DamageText();
                GameObject ins = GameObject.Instantiate(_damageText.DisplayObject);
                damageText.SetDisplayObject(ins);
                damageText.SetParent(RectTransform);
            }
            Vector2 screenPos = TransformUtility.WorldToScreenPoint(position);
            Vector2 localPos;
            TransformUtility.ScreenPointToLocalPointInRectangle(RectTransform, screenPos, out localPos);
            // Set again on every reuse, so only the latest showing returns the text to the pool;
            // eventData.DamageReport is read when the callback runs, not now.
            damageText.CollectCallBack = () =>
            {
                damageTexts.Enqueue(damageText);
                curDamageTextes.Remove(damageText);
                DamageReport.CollectReport(eventData.DamageReport);
            };
            curDamageTextes.Add(damageText);
            damageText.Show(damageReport,localPos);
        }

        private void OnReplayBattle(BaseEvent evt)
        {
            Clear();
        }


        private void Clear()
        {
            foreach (var item in curDamageTextes)
            {
                item.Hide();
            }

            curDamageTextes.Clear();
            _heroDamageReport = null;
            _reportGapTime = 0;
        }

        public override void Hide()
        {
            base.Hide();
            Clear();
        }
    }
}
