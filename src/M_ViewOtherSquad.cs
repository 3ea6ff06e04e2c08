/*
 * Sets up the squad view for another player's lineup. Equipment slots get mark tag 2 and bond
 * slots get a link back to this model. Equipment clicks open details with source type 2, and
 * closing goes through the controller's DestroyViewOtherSquad rather than removing a control.
 */
using UnityEngine;

/// <summary>
/// 查看他人阵容（视图同 V_Squad，预制体 V_ViewOtherSquad）；src/ 中没有他人阵容的请求和数据
/// </summary>
public class M_ViewOtherSquad : ModelBase
{
    public C_Squad Controler;
    public V_Squad Viewer;

    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
        for (int i = 0; i < Viewer.Equips.Length; i++)
        {
            Viewer.Equips[i].root = _root;
            Viewer.Equips[i].category = i + 1;
            Viewer.Equips[i].setMarkTag(2, 0, this);
        }
        for (int i = 0; i < Viewer.Jibans.Length; i++)
        {
            Viewer.Jibans[i].Build(_root, i);
            Viewer.Jibans[i].setViewOtherSquad(this);
        }
    }

    public void Destroy()
    {

    }

    /// <summary>
    /// 装备详情（EquipInfo markTag 2）；SetInfo 的 2 表示来自他人阵容
    /// </summary>
    public void EquipInfo(Goods goods)
    {
        M_Squad.showEquipInfo(_root, goods, 2);
    }

    private void on_close_click()
    {
        Controler.DestroyViewOtherSquad();
    }
}
