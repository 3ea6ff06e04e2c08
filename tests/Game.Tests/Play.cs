using System;
using System.Collections.Generic;
using System.IO;
using GameServer;
using SimpleJSON;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as example/ does: the scene's root objects, SceneConfig (MainCore, login page),
/// the server stand-in in process on a free loopback port with the test's replies, a new data base from the
/// shipped schema plus the test's rows. Then clicks, types and reads the screen through the engine stand-in.
/// </summary>
public sealed class Play : IDisposable
{
    public readonly Server Server;
    public readonly MainCore Root;
    readonly string db = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".db");

    public Play(string replies, string rows = null)
    {
        // Player is static state shared by all tests, which is why parallel runs are disabled.
        Player.Reset();
        // Reply strings cannot contain a literal apostrophe, since every one becomes a double
        // quote.
        Server = new Server(replies.Replace('\'', '"'));
        // Port 0 lets the system pick a free port, and Start returns the port it bound.
        int port = Server.Start(0);
        GameObject uiRoot = new GameObject("UI Root");
        SceneConfig config = new GameObject("SceneConfig").AddComponent<SceneConfig>();
        config.NGUIRoot = uiRoot.transform;
        Root = config._root;
        // Port and db are set before RunUntilIdle runs the start.
        Root.Settings["port"] = port.ToString();
        Root.Settings["db"] = db;
        if (rows != null) Root.ConnDBInc.DB.Execute(rows);
        // RunUntilIdle keeps going while requests or queued events remain, so assertions see a
        // settled screen.
        Player.Busy.Add(() => Root.NetProxyInc.Pending > 0);
        Player.Busy.Add(() => EventCenter.instance().Count > 0);
        Player.RunUntilIdle();
    }

    /// <summary>Opens a control as the start's `open C_X` does.</summary>
    public Play Open(string control)
    {
        Root.MVCManagerInc.add_control(control, null);
        Player.RunUntilIdle();
        return this;
    }

    public string Screen => Player.Dump();

    /// <summary>Whether the object at this path is shown (active in the hierarchy).</summary>
    public static bool Shown(string path)
    {
        GameObject g = Player.FindPath(path.TrimEnd('/'));
        return g != null && g.activeInHierarchy;
    }

    public void Click(string path)
    {
        // Any other reply, such as a missing object, fails the test here.
        Assert.Equal("clicked " + path, Player.Click(path));
        Player.RunUntilIdle();
    }

    public void Type(string path, string text)
    {
        // There is no RunUntilIdle, so the text only takes effect at the next click.
        Assert.Equal("typed " + path, Player.Type(path, text));
    }

    /// <summary>Every request received so far with this code.</summary>
    public List<JSONNode> Sent(string code)
    {
        return Server.Received.FindAll(r => r["code"].Value == code);
    }

    public void NoErrors()
    {
        Assert.Empty(Player.Errors);
    }

    public void Dispose()
    {
        // The DB must be closed before its file can be deleted; an IOException on delete is
        // ignored.
        Player.Reset();
        Server.Stop();
        Root.ConnDBInc.DB.Close();
        try { File.Delete(db); } catch (IOException) { }
    }
}
