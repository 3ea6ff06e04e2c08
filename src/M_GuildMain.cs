/*
 * Drives the guild main screen and fills its name, announcement, member count, experience and
 * personal contribution from the shared GuildInfo node. Each building button carries a controller
 * key in its EventData, and on_module_click opens that key with a null controller. Other screens
 * are opened by creating their controller, registering it, and then configuring its model.
 */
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
        Viewer.OtherGuildsBtn.onClick.Add(new EventDelegate(this, "on_otherGuilds_click", new EventData(this, null)));
        Viewer.AnnouncementBtn.onClick.Add(new EventDelegate(this, "on_announcement_click", new EventData(this, null)));
        // Only indices 1 and 4 of ModuleBtns get a handler here.
        Viewer.ModuleBtns[1].onClick.Add(new EventDelegate(this, "on_module_click", new EventData(this, null, "C_GuildVisitsGuangong")));
        Viewer.ModuleBtns[4].onClick.Add(new EventDelegate(this, "on_module_click", new EventData(this, null, "C_GuildCopy")));
        refreshteaminfo(_root.GuildInfo["teaminfo"]);
    }

    /// <summary>
    /// 其他帮派：帮派列表，返回时回到主界面（setTag 0）
    /// </summary>
    private void on_otherGuilds_click()
    {
        C_GuildCreate ctr = new C_GuildCreate();
        _root.MVCManagerInc.add_control("C_GuildCreate", ctr);
        ctr.Modeler.setTag(0);
    }

    /// <summary>
    /// 公告：修改帮派公告（36-21）
    /// </summary>
    private void on_announcement_click()
    {
        C_GuildInput ctr = new C_GuildInput();
        _root.MVCManagerInc.add_control("C_GuildInput", ctr);
        ctr.Modeler.setInfo(_root.GuildInfo["teaminfo"]["intro"], 1);
    }

    /// <summary>
    /// 建筑按钮（下标同 levelUpIds）：[1] 关公祠、[4] 帮派副本
    /// </summary>
    private void on_module_click(EventData e)
    {
        _root.MVCManagerInc.add_control((string)e.Data, null);
    }

    /// <summary>
    /// 子界面打开时调用（2 关公祠、5 其他帮派、7 帮派副本）：主界面让出来，子界面返回时 add_control("C_GuildMain", null) 再显示
    /// </summary>
    public void refrashGuildStatus(int status)
    {
        // The status argument does not change the result: every call just hides this screen.
        Controler.hide();
    }

    /// <summary>
    /// 帮派信息（teaminfo）变了：名字、公告（intro，帮派列表也把它显示为公告）、人数、经验、个人贡献
    /// </summary>
    public void refreshteaminfo(JSONNode teaminfo)
    {
        Viewer.GuildName.text = teaminfo["name"];
        Viewer.Announcement.text = teaminfo["intro"];
        // For example, members 12 and maxmembers 30 show as 12/30.
        Viewer.GuildNum.text = teaminfo["members"].Value + "/" + teaminfo["maxmembers"].Value;
        Viewer.GuildExp.text = teaminfo["exp"];
        // Contribution is read from _root.GuildInfo, not from the teaminfo argument, so it only
        // changes once GuildInfo itself has been replaced.
        Viewer.PersonalContribution.text = _root.GuildInfo["teammemberinfo"]["worth"];
    }
}
