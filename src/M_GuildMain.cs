using UnityEngine;
using SimpleJSON;

public class M_GuildMain : ModelBase
{
    public C_GuildMain Controler;
    public V_GuildMain Viewer;

    /// <summary>
    /// 帮派各建筑在 sg_levelup 的行 id（lvN = 升到 N 级要的经验）。本代码只读 [1] 关公祠、[4] 帮派副本；
    /// 原表的 id 不在本代码里，这里按下标取 1..5
    /// </summary>
    public static string[] levelUpIds = { "1", "2", "3", "4", "5" };

    public void init()
    {
        refreshteaminfo(_root.GuildInfo["teaminfo"]);
    }

    /// <summary>
    /// 子界面打开时调用（2 关公祠、5 其他帮派、7 帮派副本）：主界面让出来，子界面返回时 add_control("C_GuildMain", null) 再显示
    /// </summary>
    public void refrashGuildStatus(int status)
    {
        Controler.hide();
    }

    /// <summary>
    /// 帮派信息（teaminfo）变了：名字、公告（intro，帮派列表也把它显示为公告）、人数、经验、个人贡献
    /// </summary>
    public void refreshteaminfo(JSONNode teaminfo)
    {
        Viewer.GuildName.text = teaminfo["name"];
        Viewer.Announcement.text = teaminfo["intro"];
        Viewer.GuildNum.text = teaminfo["members"].Value + "/" + teaminfo["maxmembers"].Value;
        Viewer.GuildExp.text = teaminfo["exp"];
        Viewer.PersonalContribution.text = _root.GuildInfo["teammemberinfo"]["worth"];
    }
}
