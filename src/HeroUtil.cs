using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 武将显示与属性的工具
/// </summary>
public class HeroUtil
{
    /// <summary>
    /// 品质色：与 MainCore.getTextColorByStars 相同的色值（1 白 2 绿 3 蓝 4 紫 5 及以上橙）
    /// </summary>
    public static Color bgColor(int color)
    {
        switch (color)
        {
            case 2: return new Color(0f, 1f, 0f);
            case 3: return new Color(0f, 0.75f, 1f);
            case 4: return new Color(0.75f, 0f, 1f);
            default: return color >= 5 ? new Color(1f, 0.59f, 0f) : Color.white;
        }
    }

    /// <summary>
    /// 图标底框 "props_" + 星级（M_CommonIconSelect、M_Astrology 使用的名字）
    /// </summary>
    public static string getEquipIconBgSprite(int stars)
    {
        return "props_" + stars;
    }

    /// <summary>
    /// 国家图标 "nation_" + 国家 + "_" + 星级（原图集的名字不在本代码里）
    /// </summary>
    public static string getNationSpriteName(int nation, int stars)
    {
        return "nation_" + nation + "_" + stars;
    }

    /// <summary>
    /// 卡牌底图（CardBackGround/ 下的贴图）"card_bg_" + 品质色（原资源名不在本代码里）
    /// </summary>
    public static string getRoleIconBgTexture(int color)
    {
        return "card_bg_" + color;
    }

    /// <summary>
    /// 玩家头像 "user_icon_" + 性别（原图集的名字不在本代码里）
    /// </summary>
    public static string getUserIconSpriteName(int gender)
    {
        return "user_icon_" + gender;
    }

    /// <summary>
    /// 玩家名字颜色：0 男 蓝，1 女 粉（原色值不在本代码里）
    /// </summary>
    public static string getUserNameColor(int gender)
    {
        return gender == 0 ? "[00c0ff]" : "[ff80c0]";
    }

    /// <summary>
    /// 生命、攻击、防御、法防：取武将样本（sg_hero）的 hp / atk / def / mdef 列。
    /// 等级成长、装备与羁绊的算法不在本代码里，阵容与最后一个参数不参与计算
    /// </summary>
    public static int caculate_hp(Hero hero, List<Hero> lineup, bool flag = true)
    {
        return hero.getAttr("hp");
    }

    public static int caculate_atk(Hero hero, List<Hero> lineup, bool flag = true)
    {
        return hero.getAttr("atk");
    }

    public static int caculate_def(Hero hero, List<Hero> lineup, bool flag = true)
    {
        return hero.getAttr("def");
    }

    public static int caculateMagicDef(Hero hero, List<Hero> lineup, bool flag = true)
    {
        return hero.getAttr("mdef");
    }
}
