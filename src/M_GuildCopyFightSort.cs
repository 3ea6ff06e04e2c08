/*
 * Fight order page. initData adds one draggable row per fight member and keeps the row transforms
 * and user ids in two lists with matching indexes. Drags only swap row positions, so confirm reads
 * the order back from positions, passes the user ids to the captain's M_GuildCopyPoint model and
 * closes the page.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_GuildCopyFightSort : ModelBase
{
    public C_GuildCopyFightSort Controler;
    public V_GuildCopyFightSort Viewer;

    private List<Transform> items = new List<Transform>();
    private List<string> userIds = new List<string>();

    public void init()
    {
        Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_return_click", new EventData(this, null)));
        Viewer.ConfirmBtn.onClick.Add(new EventDelegate(this, "on_confirm_click", new EventData(this, null)));
    }

    /// <summary>
    /// 出战成员（fightuserlist），按现有顺序一人一条
    /// </summary>
    public void initData(JSONArray list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Transform item = Instantiate(Viewer.item) as Transform;
            item.parent = Viewer.Grid.transform;
            item.localPosition = Vector3.zero;
            item.localScale = Vector3.one;
            V_GuildCopyFightSortItem v = item.GetComponent<V_GuildCopyFightSortItem>();
            JSONNode info = list[i]["userinfo"];
            // The rank number is set once here and does not change when rows are swapped.
            v.SortValue.text = (i + 1).ToString();
            v.PlayerName.text = info["nickname"];
            v.PlayerLevel.text = info["level"];
            v.GuildName.text = info["teaminfo"]["name"];
            v.PlayerFight.text = info["strength"];
            v.PlayerIcon.spriteName = HeroUtil.getUserIconSpriteName(info["gender"].AsInt);
            items.Add(item);
            userIds.Add(list[i]["user_id"]);
        }
        Viewer.Grid.Reposition();
        Viewer.ScrollView.ResetPosition();
    }

    private void on_return_click()
    {
        _root.MVCManagerInc.del_control("C_GuildCopyFightSort");
    }

    /// <summary>
    /// 拖动交换的是条目的位置：按位置从上到下、从左到右排出新顺序，交给队伍界面发 43-9
    /// </summary>
    private void on_confirm_click()
    {
        List<int> order = new List<int>();
        for (int i = 0; i < items.Count; i++)
        {
            order.Add(i);
        }
        // Higher y comes first, then smaller x. Example: rows 0, 1 and 2 sit at y 0, -100 and
        // -200; swapping rows 0 and 2 gives the order 2, 1, 0.
        order.Sort((a, b) =>
        {
            Vector3 pa = items[a].localPosition;
            Vector3 pb = items[b].localPosition;
            return pa.y != pb.y ? pb.y.CompareTo(pa.y) : pa.x.CompareTo(pb.x);
        });
        JSONArray ids = new JSONArray();
        foreach (int i in order)
        {
            ids.Add(userIds[i]);
        }
        (_root.MVCManagerInc.get_model("C_GuildCopyPoint_Captain") as M_GuildCopyPoint).sendCodeChandeFightSort(ids);
        // Closes the page only after the new order has been handed over.
        on_return_click();
    }
}
