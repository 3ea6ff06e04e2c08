/*
 * Fills one change-hero row with the name colored by getColor, "Lv." plus the strength level, and
 * the head sprite; init and Destroy have empty bodies.
 */
using UnityEngine;

/// <summary>
/// 更换武将列表条目
/// </summary>
public class M_ChangeHeroItem : ModelBase
{
    public C_ChangeHeroItem Controler;
    public V_ChangeHeroItem Viewer;

    public void init()
    {

    }

    public void Destroy()
    {

    }

    public void SetInfo(Hero hero)
    {
        Viewer.Name.text = _root.getTextColorByStars(hero.getColor()) + hero.getName();
        Viewer.Level.text = "Lv." + hero.getStrengthlevel();
        Viewer.Icon.spriteName = hero.getHeroIcon();
    }
}
