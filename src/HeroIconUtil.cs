/*
 * Chooses head and full-body picture names. A hero with a positive dress_id uses the fashion
 * item's sg_item column, and any other hero uses its own sample pictures. The fashion column holds
 * comma-separated entries, one picked by gender, each with a prefix before '|'.
 */
using SimpleJSON;

/// <summary>
/// 武将头像、全身像：穿了时装的用时装（sg_item 的 headpic / quanjiangpic，按性别取 "a|女,b|男" 中的一项，同 FashionData）
/// </summary>
public class HeroIconUtil
{
    public static string getHeadPicByOther(int dressId, int gender, MainCore root)
    {
        return getFashionPic(dressId, gender, "headpic", root);
    }

    public static string getQuanjiangPicByOther(int dressId, int gender, MainCore root)
    {
        return getFashionPic(dressId, gender, "quanjiangpic", root);
    }

    /// <summary>
    /// 自己武将的头像：有时装（dress_id）用时装，否则用武将样本的 headpic
    /// </summary>
    public static string getHeadPicBySelf(Hero hero, MainCore root)
    {
        int dressId = getDressId(hero);
        return dressId > 0 ? getHeadPicByOther(dressId, root.UserInfo["gender"].AsInt, root) : hero.getHeroIcon();
    }

    /// <summary>
    /// 自己武将的全身像：有时装（dress_id）用时装，否则用 getQuanjiangpic2
    /// </summary>
    public static string getQuanjiangPicBySelf(Hero hero, MainCore root)
    {
        int dressId = getDressId(hero);
        return dressId > 0 ? getQuanjiangPicByOther(dressId, root.UserInfo["gender"].AsInt, root) : hero.getQuanjiangpic2();
    }

    private static int getDressId(Hero hero)
    {
        JSONNode dress = hero.getDressdata();
        return dress == null ? 0 : dress["dress_id"].AsInt;
    }

    private static string getFashionPic(int dressId, int gender, string column, MainCore root)
    {
        JSONNode row = root.getData("sg_item", dressId.ToString());
        if (row == null)
        {
            return string.Empty;
        }
        string[] pics = row[column].Value.Split(',');
        // Gender 0 takes the second entry when there are two or more; other genders, or a single
        // entry, take the first.
        string pic = pics[gender == 0 && pics.Length > 1 ? 1 : 0];
        // Example: "a|x,b|y" gives "y" for gender 0 and "x" otherwise. An entry without '|' is
        // returned whole, since IndexOf gives -1.
        return pic.Substring(pic.IndexOf('|') + 1);
    }
}
