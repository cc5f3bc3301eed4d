using System;
using UnityEngine;

namespace HotfixGame
{
    /// <summary>
    /// Runs the hotfix game: loads the scene, runs the player loop, prints the screen, and reads
    /// commands: "click NAME" (a button, by name or path end), "key A" (a key), "wait N" (frames),
    /// "quit". "--save FILE" starts from that PlayerPrefs file (a saved game) instead of the save
    /// in PersistentData.
    /// </summary>
    public static class Program
    {
        private const float FrameTime = 1f / 30f;

        public static void Main(string[] args)
        {
            int save = Array.IndexOf(args, "--save");
            if (save >= 0 && save + 1 < args.Length)
                System.IO.File.Copy(args[save + 1], System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), true);
            MainScene.Load();
            PlayerLoop.Run(90, FrameTime);
            Console.WriteLine(TextScreen.Render());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                switch (parts[0])
                {
                    case "quit":
                        Application.Quit();
                        PlayerLoop.RunFrame(FrameTime);
                        return;
                    case "click":
                        if (parts.Length < 2 || !TextScreen.Click(parts[1])) Console.WriteLine("no button " + (parts.Length > 1 ? parts[1] : ""));
                        break;
                    case "key":
                        if (parts.Length > 1 && Enum.TryParse(parts[1], true, out KeyCode key)) Input.PressKey(key);
                        break;
                    case "wait":
                        if (parts.Length > 1 && int.TryParse(parts[1], out int frames)) PlayerLoop.Run(frames, FrameTime);
                        break;
                    default:
                        Console.WriteLine("commands: click NAME, key A, wait N, quit");
                        continue;
                }
                PlayerLoop.Run(15, FrameTime);
                Console.WriteLine(TextScreen.Render());
            }
        }
    }
}
