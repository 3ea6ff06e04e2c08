/*
 * Fills a grid with one row per player from a JSON list, each row driven by its own
 * C_GuildCopyInvitationItem controller, and closes the window by removing the
 * C_GuildCopyInvitation control. itemList owns the rows, so a later initData call can destroy them
 * before it builds the new set. The team counts from setTeamLimit are only stored.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_GuildCopyInvitation : ModelBase
{
    public C_GuildCopyInvitation Controler;
    public V_GuildCopyInvitation Viewer;

    private List<C_GuildCopyInvitationItem> itemList = new List<C_GuildCopyInvitationItem>();
    private int nowPlayerNum;
    private int playerNumLimit;

    public void init()
    {
        Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_return_click", new EventData(this, null)));
    }

    private void on_return_click()
    {
        _root.MVCManagerInc.del_control("C_GuildCopyInvitation");
    }

    /// <summary>
    /// 队伍当前人数与人数上限
    /// </summary>
    public void setTeamLimit(int now, int limit)
    {
        nowPlayerNum = now;
        playerNumLimit = limit;
    }

    /// <summary>
    /// 可邀请（teamcopyinvitelist）或可雇佣（teamcopyhirelist）的玩家，一人一条；再次调用时换成新列表
    /// </summary>
    public void initData(JSONArray list)
    {
        // Old rows are destroyed before new ones are built. For example, a list of 3 after a list
        // of 5 leaves the grid with 3 rows, not 8.
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].Destroy();
        }
        itemList.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            Transform item = Instantiate(Viewer.InvitationItem) as Transform;
            item.parent = Viewer.Grid.transform;
            item.localScale = Vector3.one;
            C_GuildCopyInvitationItem com = new C_GuildCopyInvitationItem();
            com.Build(item.gameObject, transform);
            com.Modeler.setInfo(list[i]);
            itemList.Add(com);
        }
        Viewer.Grid.repositionNow = true;
    }
}
