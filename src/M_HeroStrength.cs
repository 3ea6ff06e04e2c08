/*
 * Shows the hero chosen for strengthening (coloured name, levels, icon). On close it removes
 * itself and re-adds C_PeopleInfo with a null controller.
 */
using UnityEngine;

/// <summary>
/// 武将强化
/// </summary>
public class M_HeroStrength : ModelBase
{
    public C_HeroStrength Controler;
    public V_HeroStrength Viewer;

    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
    }

    public void Destroy()
    {

    }

    /// <summary>
    /// 显示要强化的武将：type 为打开来源（2 武将列表）
    /// </summary>
    public void setInfo(Hero hero, int type)
    {
        if (hero == null)
        {
            // On null the previous display is kept, and type is not read.
            return;
        }
        Viewer.Name.text = _root.getTextColorByStars(hero.getColor()) + hero.getName();
        Viewer.Level.text = "Lv." + hero.getStrengthlevel();
        Viewer.ForwardLv.text = "+" + hero.getForwardlevel();
        Viewer.Icon.spriteName = hero.getHeroIcon();
    }

    /// <summary>
    /// 关闭：武将列表打开时隐藏了 C_PeopleInfo，这里再显示
    /// </summary>
    private void on_close_click()
    {
        _root.MVCManagerInc.del_control("C_HeroStrength");
        // The re-add comes after this control's removal, so the people-info screen returns once
        // this one is gone.
        _root.MVCManagerInc.add_control("C_PeopleInfo", null);
    }
}
