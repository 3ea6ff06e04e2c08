/*
 * Shows the player's VIP level and pages through sg_vip rows one level at a time, keeping at most
 * one C_VipLevelDes item in the grid. The arrow buttons carry -1 or +1 in their EventData, and
 * on_turn_click adds that value to showLevel.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// VIP 特权：玩家的 VIP 等级，左右翻看各等级的特权说明（sg_vip.intro）
/// </summary>
public class M_VIP : ModelBase
{
    public C_VIP Controler;
    public V_VIP Viewer;

    /// <summary>
    /// 正在查看的等级和它的说明条目
    /// </summary>
    private int showLevel;
    private C_VipLevelDes levelDes;

    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
        Viewer.LeftBtn.onClick.Add(new EventDelegate(this, "on_turn_click", new EventData(this, null, -1)));
        Viewer.RightBtn.onClick.Add(new EventDelegate(this, "on_turn_click", new EventData(this, null, 1)));

        int vip = _root.UserInfo["vip"].AsInt;
        Viewer.VipLevelLabel.text = vip.ToString();
        ShowLevel(vip);
    }

    public void Destroy()
    {

    }

    /// <summary>
    /// 显示 sg_vip 中 level 一行的说明；没有这一行时不变
    /// </summary>
    private void ShowLevel(int level)
    {
        JSONNode info = _root.getData("sg_vip", level.ToString());
        if (info == null)
        {
            // A missing row returns before showLevel changes, so paging past either end of the
            // table keeps the current level shown. For example, from level 0, pressing left tries
            // -1 and stays on 0 if sg_vip has no row -1.
            return;
        }
        showLevel = level;
        if (levelDes != null)
        {
            levelDes.Destroy();
            // The old item is detached so Reposition lays out only the new one.
            Viewer.Grid.transform.DetachChildren();
        }
        Transform item = Instantiate(Viewer.LevelItem) as Transform;
        item.parent = Viewer.Grid.transform;
        item.localPosition = Vector3.zero;
        item.localScale = Vector3.one;
        levelDes = new C_VipLevelDes();
        levelDes.Build(item.gameObject, transform);
        levelDes.Modeler.setInfo(info, level);
        Viewer.Grid.Reposition();
    }

    private void on_turn_click(EventData e)
    {
        ShowLevel(showLevel + (int)e.Data);
    }

    private void on_close_click()
    {
        _root.MVCManagerInc.del_control("C_VIP");
    }
}
