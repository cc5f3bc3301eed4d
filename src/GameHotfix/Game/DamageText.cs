/*
 * Pooled floating damage number with two layouts, crit and attack, whose digits are image sprites.
 * Refresh picks the layout from the report, writes the signed value as one sprite per character
 * and moves itself to the given local position. After three seconds it hides that layout and
 * invokes CollectCallBack so the owner can pool it again.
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
    public class DamageText : UIBaseView
    {
        
        private GameObject _crit;
        private Text _critDamageText;
        private RectTransform _critImgNum;

        private GameObject _attack;
        private Text _attackDamageText;
        private RectTransform _attackNum;
        
        /// <summary>
        /// Digit slots in child order; how many there are caps how many characters a number can
        /// show.
        /// </summary>
        private List<Image> _attackList = new List<Image>();
        private List<Image> _critList = new List<Image>();

        public Action CollectCallBack;

        protected override void ParseComponent()
        {
            _crit = Find("crit");
            _critDamageText = Find<Text>("crit/critDamageText");
            _critImgNum = Find<RectTransform>("crit/critImgNum");
            _attack = Find("attack");
            _attackDamageText = Find<Text>("attack/attackDamageText");
            _attackNum = Find<RectTransform>("attack/attackNum");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            foreach (Transform child in _attackNum)
            {
                Image img = child.GetComponent<Image>();
                _attackList.Add(img);
            }

            foreach (Transform child in _critImgNum)
            {
                Image img =child.GetComponent<Image>();
                _critList.Add(img);
            }
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            DamageReport damageReport = (DamageReport)arg[0];
            // Both layouts are set on every refresh, which also turns back on the one the timer
            // hid during the last use.
            _crit.SetActive(damageReport.IsCritical);
            _attack.SetActive(!damageReport.IsCritical);
            Vector2 pos = (Vector2) arg[1];
            Transform targetTransform = _attack.transform;
            int damageValue = damageReport.Damage;
            RectTransform.localPosition = pos;
            if (damageReport.IsCritical)
            {
                targetTransform = _crit.transform;
                SetImageNum(_critImgNum,_critList, "crit-number-", "-" +  damageValue.ToString());
            }
            else
            {
                // Zero and negative values take the restore branch: -50 shows "+50" and 0 shows
                // "+0", while 123 shows "-123".
                if (damageValue > 0)
                {
                    SetImageNum(_attackNum,_attackList,"ordinary-number-","-" +  damageValue.ToString());
                }
                else
                {
                    SetImageNum(_attackNum,_attackList,"restore-number-","+" +  (-damageValue).ToString());
                }
            }

            DG.Tweening.Sequence seq = DOTween.Sequence();
            // The timer starts at once; SetImageNum is not awaited, so sprite loading runs
            // alongside it.
            seq.AppendInterval(3).AppendCallback(() =>
            {
                targetTransform.gameObject.SetActive(false);
                CollectCallBack?.Invoke();
            });
        }


        private async void SetImageNum(RectTransform parent,List<Image> imgs,string res,string content)
        {
            foreach (var item in imgs)
            {
                item.gameObject.SetActive(false);
            }
            float width = 0;
            int idx = 0;
            // Characters load one at a time; for "-123" the sprite names are res followed by "-",
            // "1", "2" and "3". Characters beyond the last slot are dropped.
            while (content.Length > 0)
            {
                string ch = content.Substring(0, 1);
                Image img = imgs[idx];
                img.sprite  = await GameInit.Framework.Singleton<SpriteAtlasMgr>.Instance.LoadSprite("Number", res + ch);
                img.gameObject.SetActive(true);
                img.SetNativeSize();
                width += img.GetComponent<RectTransform>().sizeDelta.x;
                content = content.Substring(1);
                if (++idx == imgs.Count)
                {
                    break;
                }
            }
            // Width is the sum of the shown sprites' native widths, so the row fits the number;
            // height is fixed at 80.
            parent.sizeDelta = new Vector2(width, 80);
        }
    }

   
}
