/*
 * Builds the game's scene from code. Load creates a main camera, a UI root whose canvas holds four
 * full-size layer roots, a sound root and a battle root with their named children, and an event
 * system. It creates the launcher object last and returns it. Child parents each new object under
 * another.
 */
using GameInit.Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace HotfixGame
{
    /// <summary>
    /// The game's scene: the main camera, the UI, sound and battle roots the game finds by name, and
    /// the object carrying the host behaviour that starts the hotfix game.
    /// </summary>
    public static class MainScene
    {
        public static HotfixLauncher Load()
        {
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();
            camera.transform.position = new Vector3(0, 0, -10);

            var uiRoot = new GameObject("UIRoot");
            Child(uiRoot, "UICamera").AddComponent<Camera>();
            var canvas = Child(uiRoot, "UICanvas");
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<CanvasScaler>();
            var canvasRect = canvas.AddComponent<RectTransform>();
            // The canvas is sized to the screen and centred on it. A 1920x1080 screen gives
            // position (960, 540).
            canvasRect.sizeDelta = new Vector2(Screen.width, Screen.height);
            canvasRect.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            // The layers are created in this order, so later ones come later among the canvas
            // children. FindButtons in TextScreen relies on that order to put later layers in
            // front.
            foreach (var layer in new[] { "BottomRoot", "MiddleRoot", "TopRoot", "GuideRoot" })
            {
                var rect = Child(canvas, layer).AddComponent<RectTransform>();
                // Anchors spanning 0 to 1 with a zero sizeDelta make each layer exactly the size
                // of the canvas.
                rect.anchorMin = Vector2.zero;
                rect.anchorMax = new Vector2(1, 1);
                rect.sizeDelta = Vector2.zero;
            }

            var soundRoot = new GameObject("SoundRoot");
            Child(soundRoot, "SoundPoolRoot");
            Child(soundRoot, "SoundRunRoot");

            var battleRoot = new GameObject("BattleRoot");
            Child(battleRoot, "NPCRoot");
            Child(battleRoot, "ItemsRoot");
            Child(battleRoot, "ResPoolRoot");
            Child(battleRoot, "MapBG").AddComponent<SpriteRenderer>();

            new GameObject("EventSystem").AddComponent<EventSystem>();
            // The launcher comes after every root, so each of them already exists when it is
            // added.
            return new GameObject("GameInit").AddComponent<HotfixLauncher>();
        }

        private static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            // Passing false keeps the child's local position, rotation and scale as they were
            // instead of preserving its world placement.
            go.transform.SetParent(parent.transform, false);
            return go;
        }
    }
}
