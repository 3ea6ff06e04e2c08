/*
 * Shows one squad hero's icon and level, and highlights itself when its index is the selected one.
 * On click it asks the M_Squad model under C_Squad to select that index.
 */
using UnityEngine;

/// <summary>
/// 阵容中的武将头像
/// </summary>
public class M_SquadIconItem : ModelBase
{
    public C_SquadIconItem Controler;
    public V_SquadIconItem Viewer;

    /// <summary>
    /// 在阵容中的序号
    /// </summary>
    private int index;

    public void init(int _index)
    {
        index = _index;
        Viewer.IconBtn.onClick.Add(new EventDelegate(this, "on_icon_click", new EventData(this)));
    }

    public void Destroy()
    {

    }

    /// <summary>
    /// state：0 空位，1 上阵武将
    /// </summary>
    public void SetInfo(Hero hero, int state)
    {
        // Both a null hero and state 0 show an empty slot: the icon is hidden and the level text
        // cleared.
        if (hero == null || state == 0)
        {
            Viewer.Icon.gameObject.SetActive(false);
            Viewer.Level.text = string.Empty;
            return;
        }
        Viewer.Icon.gameObject.SetActive(true);
        Viewer.Icon.spriteName = hero.getHeroIcon();
        Viewer.Level.text = "Lv." + hero.getStrengthlevel();
    }

    /// <summary>
    /// 选中的序号是自己时显示选中框
    /// </summary>
    public void SetSelectedBorder(int _id)
    {
        Viewer.SelectedBorder.SetActive(_id == index);
    }

    private void on_icon_click()
    {
        // The cast requires the model under C_Squad to be an M_Squad; any other model type throws.
        M_Squad modeler = (M_Squad)(_root.MVCManagerInc.get_model("C_Squad"));
        modeler.selectHero(index);
    }
}
