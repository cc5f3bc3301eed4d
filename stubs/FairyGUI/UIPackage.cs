// Stand-in for FairyGUI's UIPackage (the FairyGUI UI library is not here). No published package is here, so a package
// is a text file "<path>_fui.txt" under the Resources folder: one line per component ("name kind width height") and,
// indented under it, one line per named child ("name kind x y width height [text]"), controller ("name controller
// pages") or transition ("name transition"). Kinds: com, button, label, text, richtext, input, image, graph, loader,
// group, list, progress, slider, or the name of another component of the package.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace FairyGUI
{
    public partial class UIPackage
    {
        class Item
        {
            public string name, kind;
            public float x, y, width, height;
            public string text = "";
            public int pages;
            public List<Item> children = new List<Item>();
        }

        /// <summary>The folder packages are read from (Unity's Resources folder).</summary>
        public static string resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

        static readonly Dictionary<string, UIPackage> packages = new Dictionary<string, UIPackage>();

        public string name { get; private set; }
        readonly Dictionary<string, Item> components = new Dictionary<string, Item>();

        public static UIPackage AddPackage(string descFilePath)
        {
            string pkgName = Path.GetFileName(descFilePath);
            if (packages.TryGetValue(pkgName, out var pkg))
            {
                return pkg;
            }
            string file = Path.Combine(resourcesPath, descFilePath + "_fui.txt");
            if (!File.Exists(file))
            {
                Debug.LogError("UIPackage not found: " + file);
                return null;
            }
            pkg = new UIPackage { name = pkgName };
            Item current = null;
            foreach (var raw in File.ReadAllLines(file))
            {
                string line = raw.Split('#')[0];
                if (line.Trim().Length == 0) continue;
                string[] f = line.Trim().Split(' ', 7, StringSplitOptions.RemoveEmptyEntries);
                var item = new Item { name = f[0], kind = f[1] };
                if (!char.IsWhiteSpace(line[0]))
                {
                    item.width = float.Parse(f[2]);
                    item.height = float.Parse(f[3]);
                    pkg.components[item.name] = current = item;
                    continue;
                }
                if (item.kind == "controller") item.pages = int.Parse(f[2]);
                else if (item.kind != "transition")
                {
                    item.x = float.Parse(f[2]);
                    item.y = float.Parse(f[3]);
                    item.width = float.Parse(f[4]);
                    item.height = float.Parse(f[5]);
                    if (f.Length > 6) item.text = f[6];
                }
                current.children.Add(item);
            }
            packages[pkgName] = pkg;
            return pkg;
        }

        public static void RemovePackage(string packageIdOrName)
        {
            packages.Remove(Path.GetFileName(packageIdOrName));
        }

        public static UIPackage GetByName(string name)
        {
            packages.TryGetValue(name, out var pkg);
            return pkg;
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            var pkg = GetByName(pkgName);
            if (pkg == null || !pkg.components.TryGetValue(resName, out var item))
            {
                return null;
            }
            return pkg.Build(item, item.kind);
        }

        /// <summary>url: "ui://package/component".</summary>
        public static GObject CreateObjectFromURL(string url)
        {
            if (string.IsNullOrEmpty(url)) return null;
            string[] p = url.Replace("ui://", "").Split('/');
            return CreateObject(p[0], p[1]);
        }

        GObject Build(Item item, string kind)
        {
            GObject obj;
            if (components.TryGetValue(kind, out var template) && template != item)
            {
                obj = Build(template, template.kind);
            }
            else
            {
                obj = NewObject(kind);
                if (obj is GComponent com)
                {
                    foreach (var c in item.children)
                    {
                        if (c.kind == "controller") com.controllers.Add(new Controller(c.name, c.pages));
                        else if (c.kind == "transition") com.transitions.Add(new Transition(c.name));
                        else com.AddChild(Build(c, c.kind));
                    }
                }
                // resourceURL is made of the package and component names in this stub, whereas in
                // FairyGUI it is made of the package and item ids.
                obj.resourceURL = "ui://" + name + "/" + item.name;
            }
            obj.name = item.name;
            obj.displayObject.name = item.name;
            obj.SetXY(item.x, item.y);
            obj.SetSize(item.width, item.height);
            if (item.text.Length > 0) obj.text = item.text;
            return obj;
        }

        static GObject NewObject(string kind)
        {
            switch (kind)
            {
                case "button": return new GButton();
                case "label": return new GLabel();
                case "text": return new GTextField();
                case "richtext": return new GRichTextField();
                case "input": return new GTextInput();
                case "image": return new GImage();
                case "graph": return new GGraph();
                case "loader": return new GLoader();
                case "group": return new GGroup();
                case "list": return new GList();
                case "progress": return new GProgressBar();
                case "slider": return new GSlider();
                default: return new GComponent();
            }
        }
    }
}
