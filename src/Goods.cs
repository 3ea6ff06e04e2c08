/*
 * Wraps two JSON nodes for one item. The type, category, stars, suit, name, intro and icon getters
 * read the sample row, while the id, count, wearer and level getters read the player's record.
 */
using SimpleJSON;

/// <summary>
/// 道具：样本数据（sg_item 的一行）加玩家的道具数据（itemlist 的一项：id, item_id, count, hero_id, strengthlevel, forwardlevel）
/// </summary>
public class Goods
{
    public JSONNode BackData = new JSONClass();

    /// <summary>
    /// Sample row; a null row becomes an empty object, so the sample getters return empty values
    /// instead of failing.
    /// </summary>
    private JSONNode data = new JSONClass();

    public void setData(JSONNode row)
    {
        data = row == null ? new JSONClass() : row;
    }

    public void setBackData(JSONNode back)
    {
        BackData = back;
    }

    public string getBackId() { return BackData["id"].Value; }
    /// <summary>
    /// Instance id from the player's record, unlike getItemId, which reads the sample row's id.
    /// </summary>
    public int getId() { return BackData["id"].AsInt; }
    public int getItemId() { return data["id"].AsInt; }
    public int getCount() { return BackData["count"].AsInt; }

    /// <summary>
    /// 穿戴它的武将（玩家武将 id），0 未穿戴
    /// </summary>
    public int getHeroId() { return BackData["hero_id"].AsInt; }
    public int getStrengthlevel() { return BackData["strengthlevel"].AsInt; }
    public int getForwardlevel() { return BackData["forwardlevel"].AsInt; }
    public int getType() { return data["type"].AsInt; }

    /// <summary>
    /// 装备栏：1-4 装备，5-6 宝物（同 EquipInfo.category）
    /// </summary>
    public int getCategory() { return data["category"].AsInt; }
    public int getStars() { return data["stars"].AsInt; }
    public int getSuit_id() { return data["suit_id"].AsInt; }
    public string getName() { return data["name"].Value; }
    public string getIntro() { return data["intro"].Value; }
    public string getSmallIcon() { return data["icon1"].Value; }
}
