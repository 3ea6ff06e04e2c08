/*
 * Holds the shared state that models reach through _root: the managers, the player, guild and
 * module JSON, and the parsed Settings and MVC config. The constructor parses both JSON resources
 * before creating the managers. It then subscribes to the login, register and http_request
 * replies, which all go to enterGame to choose the next screen. Config rows and language text come
 * from SQLite queries on ConnDBInc.DB, and RefreshPurse updates currency fields in UserInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Net;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// 游戏核心（_root）：各管理器、玩家数据、配置、语言表与登录流程的命令
/// </summary>
public class MainCore
{
    public MVCManager MVCManagerInc;
    public NetProxy NetProxyInc;
    public ConnDB ConnDBInc;
    public BagData BagDataInc;
    public HeroService heroService;

    /// <summary>
    /// These start as empty objects so that reads before login index an object rather than null.
    /// </summary>
    public JSONNode UserInfo = new JSONClass();
    public JSONNode GuildInfo = new JSONClass();
    public JSONNode Config = new JSONClass();
    public JSONNode Modules = new JSONClass();
    public JSONNode RedModeulesInfo = new JSONClass();
    public JSONNode MVCConfig;
    public JSONNode Settings;

    public MainCore()
    {
        Settings = JSON.Parse(ReadResource("Settings.json"));
        MVCConfig = JSON.Parse(ReadResource("MVCConfig.json"));
        MVCManagerInc = new MVCManager();
        NetProxyInc = new NetProxy(this);
        ConnDBInc = new ConnDB(this);
        BagDataInc = new BagData(this);
        heroService = new HeroService(this);

        EventCenter.instance().asyn_add(this, "Php_login");
        EventCenter.instance().asyn_add(this, "Php_register");
        EventCenter.instance().asyn_add(this, "Php_http_request");
    }

    /// <summary>
    /// 读取随程序发布的 Resources 下的文本文件
    /// </summary>
    public static string ReadResource(string file)
    {
        // Reads from a Resources folder under the application base directory; a missing file makes
        // File.ReadAllText throw.
        return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", file));
    }

    /// <summary>
    /// 登录流程的命令（arealist / login / register / http_request），回包事件为 Php_ + cmd
    /// </summary>
    public void send(string cmd, string arg)
    {
        // For example, send("login", "3") passes {"code":"login","data":"3"} to the proxy.
        JSONNode req = new JSONClass();
        req["code"] = cmd;
        req["data"] = arg;
        NetProxyInc.send_to_socket_php(req);
    }

    private void Php_login(EventData e)
    {
        enterGame(e.Data as JSONNode);
    }

    private void Php_register(EventData e)
    {
        enterGame(e.Data as JSONNode);
    }

    private void Php_http_request(EventData e)
    {
        enterGame(e.Data as JSONNode);
    }

    /// <summary>
    /// 登录、创建角色、邀请码的回包决定下一屏：有 userinfo 进入主页，
    /// needinvite 为真去邀请码，否则去创建角色；状态非 0 时提示以状态码为语言码的文字
    /// </summary>
    private void enterGame(JSONNode data)
    {
        int code = data["code"].AsInt;
        if (code != 0)
        {
            // If sg_language has no text for the code, no tip is shown, but the screen still does
            // not change.
            string text = getLanguageByCode(code);
            if (text != string.Empty)
            {
                SceneConfig.instance().show_systemTips(text);
            }
            return;
        }
        JSONNode content = data["content"];
        if (content["userinfo"] != null)
        {
            UserInfo = content["userinfo"];
            // Sections missing from the reply keep their earlier values; only the ones present are
            // replaced.
            if (content["guildinfo"] != null) GuildInfo = content["guildinfo"];
            if (content["modules"] != null) Modules = content["modules"];
            if (content["redmodules"] != null) RedModeulesInfo = content["redmodules"];
            if (content["herolist"] != null) heroService.updateHeroList(content);
            if (content["itemlist"] != null) BagDataInc.analyseArrayDatas(content["itemlist"] as JSONArray, false);
            MVCManagerInc.add_control_json(MVCConfig["Home"]);
        }
        else if (content["needinvite"].AsBool)
        {
            MVCManagerInc.add_control_json(MVCConfig["InviteCode"]);
        }
        else
        {
            MVCManagerInc.add_control_json(MVCConfig["CreatRole"]);
        }
    }

    /// <summary>
    /// 更新货币：purse 的每个键（copper、gold ...）的值写入 UserInfo（存值，不存回包的节点：回包还有别的监听者在读）
    /// </summary>
    public void RefreshPurse(JSONNode purse)
    {
        JSONClass keys = purse as JSONClass;
        if (keys == null)
        {
            return;
        }
        foreach (KeyValuePair<string, JSONNode> item in keys)
        {
            // For example, purse {"gold":120} sets UserInfo["gold"] to the string "120", and keys
            // not in purse are left untouched.
            UserInfo[item.Key] = item.Value.Value;
        }
    }

    /// <summary>
    /// 语言表 sg_language 的文字，没有时为空串
    /// </summary>
    public string getLanguageByCode(int code)
    {
        string text = string.Empty;
        // The code is bound as a parameter. Only the first matching row is read, and Release runs
        // whether or not a row was found.
        SQLiteQuery query = new SQLiteQuery(ConnDBInc.DB, "SELECT text FROM sg_language WHERE id = ?");
        query.Bind(code);
        if (query.Step())
        {
            text = query.GetString("text");
        }
        query.Release();
        return text;
    }

    /// <summary>
    /// 配置表中 id 的一行，没有时为 null
    /// </summary>
    public JSONNode getData(string table, string id)
    {
        JSONNode row = null;
        // id is bound as a parameter; if several rows share it, only the first is returned.
        SQLiteQuery query = new SQLiteQuery(ConnDBInc.DB, "SELECT * FROM " + table + " WHERE id = ?");
        query.Bind(id);
        if (query.Step())
        {
            row = query.GetOneData();
        }
        query.Release();
        return row;
    }

    /// <summary>
    /// 名字颜色（NGUI 颜色前缀）：按常见品质色 1 白 2 绿 3 蓝 4 紫 5 及以上橙（原图集的色值不在本代码里）
    /// </summary>
    public string getTextColorByStars(int stars)
    {
        switch (stars)
        {
            case 2: return "[00ff00]";
            case 3: return "[00c0ff]";
            case 4: return "[c000ff]";
            // Any value below 2, including 1, 0 and negatives, gets the same prefix as 1, and 5
            // and above share one prefix.
            default: return stars >= 5 ? "[ff9600]" : "[ffffff]";
        }
    }

    /// <summary>
    /// 武将头像底框的精灵名（4 星及以下使用）：取 "hero_bg_" + 星级（原图集的名字不在本代码里）
    /// </summary>
    public string getHeroIconBgSpriteByStars(int stars)
    {
        // For example, stars 3 gives hero_bg_3.
        return "hero_bg_" + stars;
    }

    /// <summary>
    /// 提示信息：浮动提示并写日志
    /// </summary>
    public void log(string msg)
    {
        Debug.Log(msg);
        SceneConfig.instance().show_systemTips(msg);
    }
}
