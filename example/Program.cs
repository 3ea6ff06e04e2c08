// The start: plays Unity's part (scene root objects, player loop) and reads a person's commands. No game logic.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.RegularExpressions;
using SimpleJSON;
using UnityEngine;

static class Program
{
    static string screen = "";
    /// <summary>Every screen line seen after a frame since the last print, in the order first seen.</summary>
    static List<string> seen = new List<string>();
    static HashSet<string> seenSet = new HashSet<string>();

    static void Main()
    {
        GameObject uiRoot = new GameObject("UI Root");
        SceneConfig config = new GameObject("SceneConfig").AddComponent<SceneConfig>();
        config.NGUIRoot = uiRoot.transform;
        Player.Busy.Add(() => config._root.NetProxyInc.Pending > 0);
        Player.Busy.Add(() => EventCenter.instance().Count > 0);
        Player.AfterFrame = () => { foreach (string l in Lines(Player.Dump())) if (seenSet.Add(l)) seen.Add(l); };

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
                case "run": Guarded(line, () => Player.Run(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture))); break;
                case "open": Guarded(line, () => config._root.MVCManagerInc.add_control(rest, null)); break;
                case "call": Guarded(line, () => Console.WriteLine(CallCommand(config._root.MVCManagerInc, rest))); break;
                default: Console.WriteLine("commands: click PATH | type PATH TEXT | drag PATH PATH | screen | run SECONDS | open C_X | call C_X method ARGS | quit"); continue;
            }
            Player.RunUntilIdle();
            PrintChanges();
        }
    }

    /// <summary>An exception from game code is printed as the engine prints a frame's errors, and the start goes on.</summary>
    static void Guarded(string what, Action run)
    {
        try { run(); }
        catch (Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Console.WriteLine("[error] " + what + ": " + e.GetType().Name + ": " + e.Message);
        }
    }

    /// <summary>`call C_X method ARGS`: the public method of the open control's model, with ARGS as one JSON value
    /// (one parameter) or a JSON array of the arguments, each converted to its parameter's type.</summary>
    static string CallCommand(MVCManager mvc, string rest)
    {
        string[] parts = rest.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length < 2) return "usage: call C_X method ARGS";
        ModelBase model = mvc.get_model(parts[0]);
        if (model == null) return "not open: " + parts[0];
        JsonElement? args = null;
        if (parts.Length > 2)
        {
            try { args = JsonDocument.Parse(parts[2]).RootElement; }
            catch (JsonException) { args = JsonDocument.Parse(JsonSerializer.Serialize(parts[2])).RootElement; }
        }
        string why = "no public method " + parts[1] + " on " + model.GetType().Name;
        foreach (MethodInfo m in model.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
        {
            ParameterInfo[] ps = m.GetParameters();
            if (m.Name != parts[1]) continue;
            if (ps.Length == 0 ? args != null : args == null || ps.Length > 1 &&
                (args.Value.ValueKind != JsonValueKind.Array || args.Value.GetArrayLength() != ps.Length))
            {
                why = m.Name + " takes " + ps.Length + " argument(s)";
                continue;
            }
            object[] values = new object[ps.Length];
            int bad = -1;
            for (int i = 0; i < ps.Length && bad < 0; i++)
            {
                values[i] = Convert(mvc, ps.Length == 1 ? args.Value : args.Value[i], ps[i].ParameterType);
                if (values[i] == null) bad = i;
            }
            if (bad >= 0)
            {
                why = "can't convert argument " + (bad + 1) + " to " + ps[bad].ParameterType.Name;
                continue;
            }
            m.Invoke(model, values);
            return "called " + model.GetType().Name + "." + m.Name + "(" + (parts.Length > 2 ? parts[2] : "") + ")";
        }
        return why;
    }

    static object Convert(MVCManager mvc, JsonElement v, Type type)
    {
        string text = v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
        if (type == typeof(string)) return text;
        if (type == typeof(int)) { int n; return int.TryParse(text, out n) ? (object)n : null; }
        if (type == typeof(bool)) { bool b; return bool.TryParse(text, out b) ? (object)b : null; }
        if (typeof(ModelBase).IsAssignableFrom(type)) return type.IsInstanceOfType(mvc.get_model(text)) ? mvc.get_model(text) : null;
        JSONNode node = JSON.Parse(v.GetRawText());
        return type.IsInstanceOfType(node) ? node : null;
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

    static List<string> Lines(string dump) { return new List<string>(dump.Split('\n', StringSplitOptions.RemoveEmptyEntries)); }

    /// <summary>Prints the screen lines that went ("- ") and came ("+ ") since the last print, then those that came
    /// and went in between (a short tip): their "+ " lines, then their "- " lines.</summary>
    static void PrintChanges()
    {
        string now = Player.Dump();
        List<string> before = Lines(screen), after = Lines(now);
        foreach (string l in before) if (!after.Contains(l)) Console.WriteLine("- " + l);
        foreach (string l in after) if (!before.Contains(l)) Console.WriteLine("+ " + l);
        // one line a thing: an object renamed "X#1" -> "X" while its sibling went is the same thing
        List<string> went = seen.FindAll(l => !before.Contains(l) && !after.Contains(l))
            .GroupBy(l => Regex.Replace(l, "#[0-9]+/", "/")).Select(g => g.First()).ToList();
        foreach (string l in went) Console.WriteLine("+ " + l);
        foreach (string l in went) Console.WriteLine("- " + l);
        seen.Clear();
        seenSet.Clear();
        screen = now;
    }
}
