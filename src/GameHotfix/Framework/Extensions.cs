/*
 * Extension helpers for reading list values out of config strings, putting localized text into
 * Text, counting and fading with DOTween tweens, and small lookups on Transforms and Buttons.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix
{
    /// <summary>
    /// Helpers on config strings and UI parts.
    /// </summary>
    public static class Extensions
    {
        /// <summary>A config value that names something: not empty and not "0".</summary>
        public static bool IsValid(this string s)
        {
            // Example: " 0 " trims to "0" and is not valid; null, empty and all-space strings are
            // not valid either.
            return !string.IsNullOrWhiteSpace(s) && s.Trim() != "0";
        }

        public static List<int> ToListInt(this string s, char separator = ',')
        {
            var list = new List<int>();
            if (string.IsNullOrWhiteSpace(s)) return list;
            // Parts that don't parse are dropped without error, so "1, x,3" gives [1, 3].
            // InvariantCulture keeps parsing the same on every device locale.
            foreach (var part in s.Split(separator, StringSplitOptions.RemoveEmptyEntries))
                if (int.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v)) list.Add(v);
            return list;
        }

        public static List<float> ToListFloat(this string s, char separator = ',')
        {
            var list = new List<float>();
            if (string.IsNullOrWhiteSpace(s)) return list;
            foreach (var part in s.Split(separator, StringSplitOptions.RemoveEmptyEntries))
                if (float.TryParse(part.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var v)) list.Add(v);
            return list;
        }

        /// <summary>Stretches the rect over its whole parent.</summary>
        public static void AdapterFullScreen(this RectTransform rect)
        {
            if (rect == null) return;
            rect.anchorMin = Vector2.zero;
            rect.anchorMax = new Vector2(1f, 1f);
            // Zero sizeDelta with anchors at both corners makes the rect exactly the parent's
            // size; anchoredPosition is left as it was.
            rect.sizeDelta = Vector2.zero;
        }

        public static void SetLanguageID(this Text text, int id, params object[] args)
        {
            // With no arguments the raw text is used, so text containing braces is not run through
            // string.Format.
            text.text = args != null && args.Length > 0 ? LocationManager.FormatLanguage(id, args) : LocationManager.GetLanguage(id);
        }

        /// <summary>Counts the shown number up or down to <paramref name="num"/> over half a second.</summary>
        public static void TweenTextNum(this Text text, int num)
        {
            // Text that isn't a number counts from 0. Example: from "10" to 30, the text shows 20
            // halfway through.
            int.TryParse(text.text, out var from);
            // Kills any earlier tween on this Text, so two counts don't fight over it.
            DOTween.Kill(text);
            DOTween.Play(new Tweener(text, 0.5f, () => (t, loop) => text.text = Mathf.RoundToInt(from + (num - from) * t).ToString()));
        }

        /// <summary>Greys out (or restores) every graphic of the object and its children.</summary>
        public static void SetGray(this GameObject go, bool gray)
        {
            // Inactive children are included. Restoring sets plain white, not each graphic's own
            // earlier color.
            foreach (var graphic in go.GetComponentsInChildren<Graphic>(true))
                graphic.color = gray ? Color.gray : Color.white;
        }

        public static void Click(this Button button, Action callback)
        {
            // The wrapper lets a null callback be passed. Each call adds another listener, so
            // calling twice runs the callback twice.
            button.onClick.AddListener(() => callback?.Invoke());
        }

        public static T Find<T>(this Transform transform, string path) where T : Component
        {
            var child = transform.Find(path);
            // Null when no child lies at the path or that child lacks the component.
            return child != null ? child.GetComponent<T>() : null;
        }

        public static void DoFadeIn(this Component target, float duration)
        {
            Fade(target, 0f, 1f, duration);
        }

        public static void DoFadeOut(this Component target, float duration)
        {
            Fade(target, 1f, 0f, duration);
        }

        private static void Fade(Component target, float from, float to, float duration)
        {
            // Each graphic, inactive ones too, jumps to the start alpha and then tweens to the end
            // alpha, keeping its RGB.
            foreach (var graphic in target.GetComponentsInChildren<Graphic>(true))
            {
                var c = graphic.color;
                c.a = from;
                graphic.color = c;
                graphic.DOFade(to, duration);
            }
        }
    }
}
