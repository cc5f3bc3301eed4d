// Does Unity's part for the FairyGUI client (LogicStart): launches it as the app's launch step does, runs its
// frames, prints the UI tree on GRoot as text and feeds what is typed, one command a line:
//   <name>        click the object of that name in the top window (press, release, click)
//   a, d, s, space  press that key for one frame
//   <seconds>     let that much time pass (an empty line: one second)
//   quit
using System;
using System.Globalization;
using System.Text;
using DG.Tweening;
using FairyGUI;
using UnityEngine;

static class Program
{
    const float Frame = 1f / 60f;

    static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        new GameObject("AppUpdate").AddComponent<AppUpdate>();
        Run(0.5f);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            line = line.Trim();
            Console.WriteLine("> " + line);
            if (line.Length == 0) Run(1);
            else if (float.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Run(seconds);
            else if (Enum.TryParse(line, true, out KeyCode key) && line.Length > 0 && !char.IsUpper(line[0]))
            {
                Input.PressKey(key);
                Run(2 * Frame);
            }
            else Click(line);
            Print();
        }
    }

    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += Frame)
        {
            PlayerLoop.RunFrame(Frame);
            DOTween.Tick(Frame);
        }
    }

    static void Click(string name)
    {
        var top = GRoot.inst.numChildren > 0 ? GRoot.inst.GetChildAt(GRoot.inst.numChildren - 1) as GComponent : null;
        var obj = top == null ? null : Find(top, name);
        if (obj == null)
        {
            Console.WriteLine("no object named " + name + " in the top window");
            return;
        }
        obj.onTouchBegin.Call();
        obj.onTouchEnd.Call();
        obj.onClick.Call();
        Run(Frame);
    }

    static GObject Find(GComponent com, string name)
    {
        for (int i = 0; i < com.numChildren; i++)
        {
            var child = com.GetChildAt(i);
            if (child.name == name) return child;
            if (child is GComponent sub && Find(sub, name) is GObject found) return found;
        }
        return null;
    }

    static void Print()
    {
        var sb = new StringBuilder();
        Print(GRoot.inst, 0, sb);
        Console.Write(sb);
    }

    static void Print(GObject obj, int depth, StringBuilder sb)
    {
        if (!obj.visible) return;
        sb.Append(' ', depth * 2).Append(obj.GetType().Name).Append(' ').Append(obj.name)
            .Append($" ({obj.x:0},{obj.y:0} {obj.width:0}x{obj.height:0})");
        if (obj.text.Length > 0) sb.Append(" \"").Append(obj.text).Append('"');
        sb.Append('\n');
        if (obj is not GComponent com) return;
        if (obj.name == "blockBox")
        {
            PrintBoard(com, depth + 1, sb);
            return;
        }
        for (int i = 0; i < com.numChildren; i++)
        {
            Print(com.GetChildAt(i), depth + 1, sb);
        }
    }

    /// <summary>
    /// The board as a grid: '#' where a block is, '.' where the background cells are.
    /// </summary>
    static void PrintBoard(GComponent box, int depth, StringBuilder sb)
    {
        int size = Tetris.TetrisData.size, w = Tetris.TetrisData.width, h = Tetris.TetrisData.height;
        var grid = new char[h, w];
        for (int i = 0; i < box.numChildren; i++)
        {
            var child = box.GetChildAt(i);
            bool cell = child.name == "block0";
            if (child is GComponent area && child.name != "block0" && !child.name.StartsWith("block"))
            {
                for (int j = 0; j < area.numChildren; j++) Mark(grid, area.GetChildAt(j), size, '.');
                continue;
            }
            Mark(grid, child, size, cell ? '.' : '#');
        }
        for (int y = 0; y < h; y++)
        {
            sb.Append(' ', depth * 2).Append('|');
            for (int x = 0; x < w; x++) sb.Append(grid[y, x] == '\0' ? ' ' : grid[y, x]);
            sb.Append("|\n");
        }
    }

    static void Mark(char[,] grid, GObject obj, int size, char c)
    {
        int x = (int)Math.Round(obj.x / size), y = (int)Math.Round(obj.y / size);
        if (y >= 0 && y < grid.GetLength(0) && x >= 0 && x < grid.GetLength(1) && grid[y, x] != '#') grid[y, x] = c;
    }
}
