/*
 * Turns the live scene into text and clicks buttons by name. Render lists the loading progress,
 * the active units under BattleRoot/NPCRoot, and each active view on each canvas layer. Walk adds
 * each view's labels and buttons to that list. FindButtons matches button paths relative to
 * UICanvas, which PathOf builds, and Click sends a pointer click to the first match. Both Render
 * and FindButtons depend on the UIRoot/UICanvas hierarchy that MainScene builds.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace HotfixGame
{
    /// <summary>
    /// The screen as text: the battle's units and where they are, per shown window or dialog its
    /// active labels and buttons; and clicks on buttons named as the player types them.
    /// </summary>
    public static class TextScreen
    {
        public static string Render()
        {
            var sb = new StringBuilder();
            var loading = GameInit.Framework.Singleton<GameInit.Framework.LoadingManager>.Instance;
            // Progress is scaled to a percentage and truncated, so 0.456 prints "(loading 45%)".
            if (loading.Visible) sb.Append("(loading ").Append((int)(loading.Progress * 100)).AppendLine("%)");
            var units = GameObject.Find("BattleRoot/NPCRoot");
            if (units != null && units.transform.childCount > 0)
            {
                sb.AppendLine("== BattleRoot/NPCRoot");
                foreach (Transform unit in units.transform)
                {
                    // The header is written whenever the root has children, even if none of them
                    // is active.
                    if (!unit.gameObject.activeInHierarchy) continue;
                    var p = unit.position;
                    sb.Append("  ").Append(unit.name).Append(" at (").Append(p.x.ToString("0.0")).Append(", ").Append(p.y.ToString("0.0")).AppendLine(")");
                }
            }
            var canvas = GameObject.Find("UIRoot/UICanvas");
            if (canvas == null) return "(no UI)";
            foreach (Transform layer in canvas.transform)
            {
                // Only the direct children of a layer count as views, each printed under a
                // "Layer/View" header.
                foreach (Transform view in layer)
                {
                    if (!view.gameObject.activeInHierarchy) continue;
                    sb.Append("== ").Append(layer.name).Append('/').Append(view.name).AppendLine();
                    Walk(view, "", sb);
                }
            }
            return sb.ToString();
        }

        private static void Walk(Transform t, string path, StringBuilder sb)
        {
            foreach (Transform child in t)
            {
                // activeSelf is enough here because Walk only descends into children that passed
                // this check, so every ancestor up to the view is active.
                if (!child.gameObject.activeSelf) continue;
                // Paths are relative to the view, for example "Panel/OkButton".
                var p = path.Length == 0 ? child.name : path + "/" + child.name;
                var button = child.GetComponent<Button>();
                var text = child.GetComponent<Text>();
                // A child carrying both a Button and a Text produces two lines, the bracketed
                // button and the label.
                if (button != null) sb.Append("  [").Append(p).Append(']').Append(button.interactable ? "" : " (off)").AppendLine();
                if (text != null && !string.IsNullOrEmpty(text.text)) sb.Append("  ").Append(p).Append(": ").Append(text.text).AppendLine();
                Walk(child, p, sb);
            }
        }

        /// <summary>The active buttons under the UI whose path ends with <paramref name="name"/>, front-most first.</summary>
        public static List<Button> FindButtons(string name)
        {
            var found = new List<Button>();
            var canvas = GameObject.Find("UIRoot/UICanvas");
            if (canvas == null) return found;
            // By default GetComponentsInChildren skips inactive objects and returns matches in
            // hierarchy order.
            foreach (var button in canvas.GetComponentsInChildren<Button>())
            {
                var path = PathOf(button.transform);
                // Matching on "/" + name keeps partial names from matching. "Ok" matches
                // "TopRoot/Dialog/Ok" but not "TopRoot/Dialog/MenuOk".
                if (path == name || path.EndsWith("/" + name)) found.Add(button);
            }
            // After reversing, buttons later in the hierarchy, including those on later layers,
            // come first.
            found.Reverse();
            return found;
        }

        /// <summary>Clicks the front-most active button named <paramref name="name"/>; false if there is none.</summary>
        public static bool Click(string name)
        {
            var buttons = FindButtons(name);
            if (buttons.Count == 0) return false;
            var data = new PointerEventData(EventSystem.current) { position = buttons[0].transform.position };
            // ExecuteEvents.Execute sends the click straight to the button's handler, so no
            // raycast decides what is hit.
            ExecuteEvents.Execute(buttons[0].gameObject, data, ExecuteEvents.pointerClickHandler);
            return true;
        }

        private static string PathOf(Transform t)
        {
            var path = t.name;
            // The walk stops below UICanvas, so paths begin with the layer name, such as
            // "MiddleRoot/Shop/Buy". A button outside the canvas would get a path running up to
            // its scene root.
            for (var p = t.parent; p != null && p.name != "UICanvas"; p = p.parent) path = p.name + "/" + path;
            return path;
        }
    }
}
