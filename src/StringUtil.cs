/*
 * Static helpers for time formatting, splitting config strings and turning reward strings into
 * display nodes; getRewardInfo draws on getCurrency for currencies and on MainCore.getData for
 * table rows.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// 字符串工具：时间格式、奖励字符串、配置字符串、精灵名
/// </summary>
public class StringUtil
{
    /// <summary>
    /// 倒计时 HH:MM:SS（小时可超过 24）
    /// </summary>
    public static string getFormatTime(int sec)
    {
        if (sec < 0)
        {
            sec = 0;
        }
        // Example: 3725 gives "01:02:05" and 90000 gives "25:00:00"; negative input shows as
        // "00:00:00".
        return (sec / 3600).ToString("00") + ":" + (sec % 3600 / 60).ToString("00") + ":" + (sec % 60).ToString("00");
    }

    /// <summary>
    /// 中文时长：x天x时x分x秒（语言码 10258-10261，与 M_LimitShop 的剩余时间同样写法）
    /// </summary>
    public static string getFormatTimeCN(int sec)
    {
        MainCore root = SceneConfig.instance()._root;
        if (sec < 0)
        {
            sec = 0;
        }
        // Every unit is shown even when it is zero; e.g. 90061 gives 1 day, 1 hour, 1 minute and 1
        // second, each number followed by its language text.
        return sec / 86400 + root.getLanguageByCode(10258)
               + sec % 86400 / 3600 + root.getLanguageByCode(10259)
               + sec % 3600 / 60 + root.getLanguageByCode(10260)
               + sec % 60 + root.getLanguageByCode(10261);
    }

    /// <summary>
    /// 配置字符串 "a|b,c|d" 拆成 [["a","b"],["c","d"]]
    /// </summary>
    public static string[][] str2Array(string str)
    {
        string[] rows = str.Split(',');
        string[][] result = new string[rows.Length][];
        for (int i = 0; i < rows.Length; i++)
        {
            // Rows may differ in length; an empty string gives one row holding one empty string.
            result[i] = rows[i].Split('|');
        }
        return result;
    }

    /// <summary>
    /// 奖励字符串 "type|id|count" 的显示信息 {type, icon, iconbg, stars, name, count, mInfo}；
    /// type 1 货币（图标、底框、名字与 M_Astrology 相同），3 道具 sg_item，4 武将 sg_hero，5 宠物 sg_pet（mInfo 为该行）；
    /// 武将、宠物行没有 type：mInfo 补上 type、id（M_CommonIcon.setUIInfo 由它们取图标种类和 id）；查不到行时只有已知的 type、id、count；
    /// 其它类型（2 堡垒次数，src/ 里没有它的图标）或未知货币为 null
    /// </summary>
    public static JSONNode getRewardInfo(MainCore root, string reward)
    {
        string[] parts = reward.Split('|');
        // An entry needs at least a type and an id; the count is optional and becomes empty text.
        if (parts.Length < 2)
        {
            return null;
        }
        JSONNode info = new JSONClass();
        info["type"] = parts[0];
        info["count"] = parts.Length > 2 ? parts[2] : string.Empty;
        if (parts[0] == "1")
        {
            string[] currency = getCurrency(parts[1]);
            if (currency == null)
            {
                return null;
            }
            info["icon"] = currency[0];
            info["iconbg"] = currency[1];
            info["stars"] = "5";
            info["name"] = currency[2] == string.Empty ? string.Empty : root.getLanguageByCode(int.Parse(currency[2]));
            // VIP shows no count, and RewardData then reads its count as 0.
            if (parts[1] == "9")
            {
                info["count"] = string.Empty;
            }
            return info;
        }
        string table = parts[0] == "3" ? "sg_item" : parts[0] == "4" ? "sg_hero" : parts[0] == "5" ? "sg_pet" : null;
        if (table == null)
        {
            return null;
        }
        JSONNode row = root.getData(table, parts[1]);
        // Item rows are used as read. Hero and pet rows, and any missing row, get type and id
        // written into the node itself, so a row that getData returned is changed.
        if (row == null || parts[0] != "3")
        {
            row = row ?? new JSONClass();
            row["type"] = parts[0];
            row["id"] = parts[1];
        }
        // A missing row gives 0 stars, an empty icon and an empty name.
        int stars = row["stars"].AsInt;
        info["icon"] = parts[0] == "4" ? row["headpic"].Value : row["icon1"].Value;
        info["iconbg"] = HeroUtil.getEquipIconBgSprite(stars);
        info["stars"] = stars.ToString();
        info["name"] = row["name"].Value;
        // The whole row is attached, so RewardData can pass it on as info.
        info["mInfo"] = row;
        return info;
    }

    /// <summary>
    /// 货币 id 的 {图标, 底框, 名字语言码}（M_Astrology.SetReward 的写法）：0 银币 1 金币 3 将魂 4 魂玉 5 体力 6 耐力 7 声望 9 VIP
    /// </summary>
    public static string[] getCurrency(string id)
    {
        // Each call returns a new array; ids 2 and 8, and any other unlisted id, give null, which
        // makes getRewardInfo drop the entry.
        switch (id)
        {
            case "0": return new string[] { "yinbi_xiao", "props_5", "10014" };
            case "1": return new string[] { "jinbi_xiao", "props_5", "10015" };
            case "3": return new string[] { "jianghun", "props_5", "10017" };
            case "4": return new string[] { "soul_jade", "props_5", "10018" };
            case "5": return new string[] { "tili_zhong", "props_3", "10055" };
            case "6": return new string[] { "naili_zhong", "props_3", "10056" };
            case "7": return new string[] { "shengwang", "props_3", "10041" };
            case "9": return new string[] { "vipicon", "props_5", string.Empty };
        }
        return null;
    }

    /// <summary>
    /// 武将标签的精灵名 "tag_" + heromark（原图集的名字不在本代码里）
    /// </summary>
    public static string getTagNameByHeromark(int heromark)
    {
        return "tag_" + heromark;
    }

    /// <summary>
    /// VIP 数字的小精灵名 "vip_" + 数字（调用方按位取 0-9；原图集的名字不在本代码里）
    /// </summary>
    public static string getVipSmallSpriteNameByVipLevel(int level)
    {
        return "vip_" + level;
    }

    /// <summary>
    /// 按分隔符拆成列表（保留空项）
    /// </summary>
    public static List<string> string_split(string str, string separator)
    {
        // Example: "a,,b" split on "," gives ["a", "", "b"]; the separator may be longer than one
        // character.
        return new List<string>(str.Split(new string[] { separator }, StringSplitOptions.None));
    }
}
