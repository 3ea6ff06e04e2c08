/*
 * Fills the hero detail window from a Hero object and closes by removing the C_HeroInfo control.
 * The fields shown are the star-coloured name, strength level, forward level, quality, nation,
 * icon, background and star row.
 */
using UnityEngine;

/// <summary>
/// 武将详情
/// </summary>
public class M_HeroInfo : ModelBase
{
    public C_HeroInfo Controler;
    public V_HeroInfo Viewer;

    /// <summary>
    /// 查看他人阵容时的模型（JibanIconItem 传入）
    /// </summary>
    private M_ViewOtherSquad viewOthers;

    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
    }

    public void Destroy()
    {

    }

    public void setViewOthers(M_ViewOtherSquad _modeler)
    {
        viewOthers = _modeler;
    }

    /// <summary>
    /// 显示武将：type 为打开来源（2 武将列表，3 奖励图标，4 他人阵容，5 我的阵容）
    /// </summary>
    public void SetInfo(Hero hero, int type)
    {
        if (hero == null)
        {
            // A null hero leaves the labels as they were after the previous call, or as the prefab
            // shows them.
            return;
        }
        Viewer.Name.text = _root.getTextColorByStars(hero.getColor()) + hero.getName();
        Viewer.Level.text = "Lv." + hero.getStrengthlevel();
        Viewer.ForwardLv.text = "+" + hero.getForwardlevel();
        Viewer.Quality.text = hero.getQuality().ToString();
        Viewer.Nation.spriteName = HeroUtil.getNationSpriteName(hero.getNation(), hero.getStars());
        Viewer.Icon.spriteName = hero.getHeroIcon();
        Viewer.IconBg.spriteName = _root.getHeroIconBgSpriteByStars(hero.getStars());
        for (int i = 0; i < Viewer.Stars.Length; i++)
        {
            // For example, with five star objects and a 3-star hero, the first three are shown and
            // the last two are hidden.
            Viewer.Stars[i].SetActive(i < hero.getStars());
        }
    }

    private void on_close_click()
    {
        _root.MVCManagerInc.del_control("C_HeroInfo");
    }
}
