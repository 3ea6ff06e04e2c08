/*
 * Reads the welfare column of the player's sg_vip row and lays out one C_VIPWelfareItem per
 * comma-separated entry, side by side under GeneratePoint. The look-VIP button opens the VIP
 * screen.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// VIP 福利：玩家 VIP 等级的福利物品（sg_vip.welfare）
/// </summary>
public class M_VIPWelfare : ModelBase
{
    public C_VIPWelfare Controler;
    public V_VIPWelfare Viewer;

    /// <summary>
    /// 条目横向间距
    /// </summary>
    private const int ITEM_WIDTH = 120;

    public void init()
    {
        Viewer.LookVIPBtn.onClick.Add(new EventDelegate(this, "on_lookvip_click", new EventData(this)));

        int vip = _root.UserInfo["vip"].AsInt;
        Viewer.VIPLevel.text = vip.ToString();
        JSONNode info = _root.getData("sg_vip", vip.ToString());
        // If sg_vip has no row for the level, only the level label is set.
        if (info != null)
        {
            ShowItems(info["welfare"].Value);
        }
    }

    public void Destroy()
    {

    }

    /// <summary>
    /// welfare 列："type|id|count,..."，type 为 M_VIPWelfareItem 的 resource / hero / item
    /// </summary>
    private void ShowItems(string welfare)
    {
        if (string.IsNullOrEmpty(welfare))
        {
            return;
        }
        string[] rows = welfare.Split(',');
        for (int i = 0; i < rows.Length; i++)
        {
            // Each row needs at least three fields; a row with fewer makes cols[2] throw
            // IndexOutOfRangeException.
            string[] cols = rows[i].Split('|');
            Transform item = Instantiate(Viewer.Item) as Transform;
            item.parent = Viewer.GeneratePoint;
            // Items are spaced ITEM_WIDTH apart; for example, the third entry (i = 2) sits at x =
            // 240.
            item.localPosition = new Vector3(i * ITEM_WIDTH, 0, 0);
            item.localScale = Vector3.one;
            C_VIPWelfareItem ctl = new C_VIPWelfareItem();
            ctl.Build(item.gameObject, transform);
            ctl.Modeler.init(cols[0], cols[1], cols[2]);
        }
    }

    private void on_lookvip_click()
    {
        _root.MVCManagerInc.add_control("C_VIP", new C_VIP());
    }
}
