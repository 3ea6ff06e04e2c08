/*
 * Shows one guild dungeon entry from a server node and its sg_teamcopy row. Clicks forward the
 * dungeon id to the M_GuildCopy model registered under C_GuildCopy. initData must run before any
 * click, because it sets the id and the open flag that the click handlers read.
 */
using UnityEngine;
using SimpleJSON;

public class M_GuildCopyItem : ModelBase
{
    public C_GuildCopyItem Controler;
    public V_GuildCopyItem Viewer;

    private string teamcopy_id;
    private bool isOpen;

    public void init()
    {
        Viewer.IconBtn.onClick.Add(new EventDelegate(this, "on_icon_click", new EventData(this, null)));
        Viewer.CheckDropBtn.onClick.Add(new EventDelegate(this, "on_checkdrop_click", new EventData(this, null)));
    }

    /// <summary>
    /// 一个帮派副本：名字、头像（sg_teamcopy）、队伍数。passtime 为 -1 的是还没开启的下一个副本：置灰，点了不进。
    /// copylevel（帮派副本等级）对应的开启条件文字不在本代码里，未用
    /// </summary>
    public void initData(JSONNode data, int copylevel)
    {
        teamcopy_id = data["teamcopy_id"];
        // For example, passtime -1 gives isOpen false, so the entry is greyed and on_icon_click
        // does nothing. Any other value, such as 0, counts as open.
        isOpen = data["passtime"].AsInt != -1;
        JSONNode copyData = _root.getData("sg_teamcopy", teamcopy_id);
        // Without a config row, the name and boss texture keep whatever the prefab shows.
        if (null != copyData)
        {
            Viewer.Name.text = copyData["name"];
            Viewer.BossIcon.mainTexture = SceneConfig.instance().LoadTexture("FightHead/" + (string)copyData["icon"], "GuildCopy");
        }
        Viewer.TeamNum.text = _root.getLanguageByCode(11010) + data["teams"].Value;
        if (isOpen)
        {
            Viewer.GrayColor.ResetColor();
        }
        else
        {
            Viewer.GrayColor.ChangeGrey();
        }
    }

    private void on_icon_click()
    {
        if (isOpen)
        {
            (_root.MVCManagerInc.get_model("C_GuildCopy") as M_GuildCopy).OnCopyPointOpen(teamcopy_id);
        }
    }

    /// <summary>
    /// The drop list opens whether or not the dungeon is open.
    /// </summary>
    private void on_checkdrop_click()
    {
        (_root.MVCManagerInc.get_model("C_GuildCopy") as M_GuildCopy).OnCheckDropOpen(teamcopy_id);
    }
}
