/*
 * Shows the player's squad: the main character followed by every hero with a position above zero,
 * one C_SquadIconItem per hero, and the selected hero's details, equipment slots and bond slots.
 * Show rebuilds the icon list and selects entry 0. selectHero fills the detail area and tells each
 * icon which index is selected. heroList and iconList share indices, so the index passed to
 * selectHero is the one each icon was built with.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 我的阵容
/// </summary>
public class M_Squad : ModelBase
{
    public C_Squad Controler;
    public V_Squad Viewer;

    private List<C_SquadIconItem> iconList = new List<C_SquadIconItem>();
    private List<Hero> heroList;

    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
        for (int i = 0; i < Viewer.Equips.Length; i++)
        {
            Viewer.Equips[i].root = _root;
            // Slot i shows equipment of category i + 1. For example, slot 0 takes category 1 and
            // slot 2 takes category 3.
            Viewer.Equips[i].category = i + 1;
        }
        for (int i = 0; i < Viewer.Jibans.Length; i++)
        {
            Viewer.Jibans[i].Build(_root, i);
        }
        Show();
    }

    public void Destroy()
    {

    }

    /// <summary>
    /// 显示主角和上阵武将（C_Squad.show 再次打开时调用）
    /// </summary>
    public void Show()
    {
        for (int i = 0; i < iconList.Count; i++)
        {
            iconList[i].Destroy();
        }
        iconList.Clear();
        // Previous children are detached from the grid so the Reposition below lays out only the
        // new icons.
        Viewer.IconGrid.transform.DetachChildren();

        heroList = _root.heroService.getAllHerosPositionGreaterThanZero();
        // The main character always sits at index 0, ahead of the positioned heroes.
        heroList.Insert(0, _root.heroService.RoleHeroInfo);
        for (int i = 0; i < heroList.Count; i++)
        {
            Transform icon = Instantiate(Viewer.SquadIconItem) as Transform;
            icon.parent = Viewer.IconGrid.transform;
            icon.localPosition = Vector3.zero;
            icon.localScale = Vector3.one;
            C_SquadIconItem item = new C_SquadIconItem();
            item.Build(icon.gameObject, transform, i);
            item.SetInfo(heroList[i], 1);
            iconList.Add(item);
        }
        Viewer.IconGrid.Reposition();
        // After the insert the list holds at least one hero, so the main character is selected.
        if (heroList.Count > 0)
        {
            selectHero(0);
        }
    }

    /// <summary>
    /// 武将进阶后回到阵容（M_GeneralsAdvanced）：显示并重读上阵武将
    /// </summary>
    public void refresh()
    {
        Controler.show();
    }

    /// <summary>
    /// 选中第 index 个上阵武将（头像点击）：信息和它穿戴的装备
    /// </summary>
    public void selectHero(int index)
    {
        // index must be a valid heroList position from the last Show.
        Hero hero = heroList[index];
        Viewer.Name.text = _root.getTextColorByStars(hero.getColor()) + hero.getName();
        Viewer.Level.text = "Lv." + hero.getStrengthlevel();
        Viewer.ForwardLv.text = "+" + hero.getForwardlevel();
        Viewer.Nation.spriteName = HeroUtil.getNationSpriteName(hero.getNation(), hero.getStars());
        for (int i = 0; i < Viewer.Stars.Length; i++)
        {
            Viewer.Stars[i].SetActive(i < hero.getStars());
        }
        List<Goods> equips = _root.BagDataInc.getGoodsByHeroId(hero.getBackId());
        for (int i = 0; i < Viewer.Equips.Length; i++)
        {
            // Find returns null when the hero wears nothing of that category, and in that case the
            // slot gets null.
            Viewer.Equips[i].initData(equips.Find(g => g.getCategory() == Viewer.Equips[i].category));
        }
        for (int i = 0; i < iconList.Count; i++)
        {
            iconList[i].SetSelectedBorder(index);
        }
    }

    /// <summary>
    /// 装备详情（EquipInfo 图标点击）；SetInfo 的 1 表示来自我的阵容
    /// </summary>
    public void EquipInfo(Goods goods)
    {
        showEquipInfo(_root, goods, 1);
    }

    /// <summary>
    /// 按装备种类打开宝物、套装或装备详情（M_ViewOtherSquad 也用，type 2）
    /// </summary>
    public static void showEquipInfo(MainCore root, Goods goods, int type)
    {
        if (goods == null)
        {
            return;
        }
        // Type 11 is checked first, so a type-11 item opens treasure info even if it has a suit
        // id. Suit and plain equipment both register under the key C_EquipInfo.
        if (goods.getType() == 11)
        {
            C_TreasureInfo treasure = new C_TreasureInfo();
            root.MVCManagerInc.add_control("C_TreasureInfo", treasure);
            treasure.Modeler.SetInfo(goods, type);
        }
        else if (0 < goods.getSuit_id())
        {
            C_SuitEquipInfo suit = new C_SuitEquipInfo();
            root.MVCManagerInc.add_control("C_EquipInfo", suit);
            suit.Modeler.SetInfo(goods, type);
        }
        else
        {
            C_EquipInfo equip = new C_EquipInfo();
            root.MVCManagerInc.add_control("C_EquipInfo", equip);
            equip.Modeler.SetInfo(goods, type);
        }
    }

    /// <summary>
    /// 空装备栏的添加（EquipInfo）：打开更换装备
    /// </summary>
    public void initChangeEquip(int category)
    {
        // The category argument is not passed on; every slot opens the same change screen with a
        // fresh controller.
        _root.MVCManagerInc.add_control("C_ChangeEquip", new C_ChangeEquip());
    }

    /// <summary>
    /// 羁绊栏的添加（JibanIconItem）：打开更换武将
    /// </summary>
    public void jibanAdd(int index)
    {
        _root.MVCManagerInc.add_control("C_ChangeHero", new C_ChangeHero());
    }

    private void on_close_click()
    {
        _root.MVCManagerInc.del_control("C_Squad");
    }
}
