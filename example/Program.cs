// The start: plays Unity's part (scene root objects, player loop) and reads a person's commands. No game logic.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
    static string screen = "";

    static void Main()
    {
        GameObject uiRoot = new GameObject("UI Root");
        SceneConfig config = new GameObject("SceneConfig").AddComponent<SceneConfig>();
        config.NGUIRoot = uiRoot.transform;
        Player.Busy.Add(() => config._root.NetProxyInc.Pending > 0);
        Player.Busy.Add(() => EventCenter.instance().Count > 0);

        Player.RunUntilIdle();
        screen = Player.Dump();
        Console.Write(screen);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            int space = line.IndexOf(' ');
            string cmd = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (cmd)
            {
                case "": continue;
                case "quit": return;
                case "screen": Console.Write(screen = Player.Dump()); continue;
                case "click": Console.WriteLine(Player.Click(rest)); break;
                case "type": Console.WriteLine(TypeCommand(rest)); break;
                case "drag": Console.WriteLine(DragCommand(rest)); break;
                case "run": Player.Run(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); break;
                case "open": config._root.MVCManagerInc.add_control(rest, null); break;
                default: Console.WriteLine("commands: click PATH | type PATH TEXT | drag PATH PATH | screen | run SECONDS | open C_X | quit"); continue;
            }
            Player.RunUntilIdle();
            PrintChanges();
        }
    }

    /// <summary>Paths hold spaces ("UI Root/..."): the path is the longest leading part that names an object.</summary>
    static string TypeCommand(string rest)
    {
        for (int i = rest.Length; i > 0; i = rest.LastIndexOf(' ', i - 1))
        {
            if (Player.FindPath(rest.Substring(0, i)) != null)
            {
                return Player.Type(rest.Substring(0, i), i < rest.Length ? rest.Substring(i + 1) : "");
            }
        }
        return "not found: " + rest;
    }

    static string DragCommand(string rest)
    {
        for (int i = rest.IndexOf(' '); i > 0; i = rest.IndexOf(' ', i + 1))
        {
            string from = rest.Substring(0, i), to = rest.Substring(i + 1);
            if (Player.FindPath(from) != null && Player.FindPath(to) != null)
            {
                return Player.Drag(from, to);
            }
        }
        return "not found: " + rest;
    }

    /// <summary>Prints the screen lines that went ("- ") and came ("+ ") since the last print.</summary>
    static void PrintChanges()
    {
        string now = Player.Dump();
        List<string> before = new List<string>(screen.Split('\n', StringSplitOptions.RemoveEmptyEntries));
        List<string> after = new List<string>(now.Split('\n', StringSplitOptions.RemoveEmptyEntries));
        foreach (string l in before) if (!after.Contains(l)) Console.WriteLine("- " + l);
        foreach (string l in after) if (!before.Contains(l)) Console.WriteLine("+ " + l);
        screen = now;
    }
}
