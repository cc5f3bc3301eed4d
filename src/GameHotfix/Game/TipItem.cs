/*
 * Runs a single floating tip. Refresh writes the text and starts a one-shot animation that rises
 * and fades, then hides the item and hands it back through OnRecycleItem for reuse.
 */
using GameHotfix.Framework;
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class TipItem : UIBaseView
    {
        private Text _titleText;
        
        /// <summary>
        /// Must be assigned before a tip finishes, because the last animation step invokes it
        /// without a null check.
        /// </summary>
        public Action<TipItem> OnRecycleItem;

        protected override void ParseComponent()
        {
            _titleText = Find<Text>("TitleText");
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // arg[0] must be a string; any other type throws on the cast.
            string tipText = (string)arg[0];
            _titleText.text = tipText;
            DoTipAnimation();
        }

        private void DoTipAnimation()
        {
            RectTransform.localPosition = Vector3.zero;
            // SetUpdate(true) lets the sequence run even when Time.timeScale is 0. Timeline:
            // fade-in starts at 0 s, fade-out starts at 0.8 s, and hide plus recycle happen at 1.0
            // s, when the rise to 400 completes.
            DOTween.Sequence()
                .SetUpdate(true)
                .AppendCallback(
                    () =>
                    {
                        RectTransform.DoFadeIn(0.3f);
                        RectTransform.DOLocalMoveY(400, 1)
                            .SetEase(Ease.OutSine)
                            .SetUpdate(true);
                    })
                .AppendInterval(0.8f)
                .AppendCallback(() => { RectTransform.DoFadeOut(0.2f); })
                .AppendInterval(0.2f)
                .AppendCallback(
                    () =>
                    {
                        Hide();
                        OnRecycleItem.Invoke(this);
                    });
        }
    }
}
