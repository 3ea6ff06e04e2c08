/*
 * Joins a sample row and the player's record for one hero. setBackData also derives two cached
 * fields from the record. One is the forward level, which setForwardlevel can then change without
 * touching the JSON. The other is the dress data, which is the record itself when it carries a
 * positive dress_id. The full-body picture falls back to the sample's quanjiangpic unless an
 * override is set.
 */
using SimpleJSON;

/// <summary>
/// 武将：样本数据（sg_hero 的一行）加玩家的武将数据（herolist 的一项：id, hero_id, position, forwardlevel, strengthlevel, dress_id）
/// </summary>
public class Hero
{
    public JSONNode BackData = new JSONClass();

    private JSONNode data = new JSONClass();
    private int forwardlevel;
    private JSONNode dressdata;
    private string quanjiangpic2;

    /// <summary>
    /// 样本数据（sg_hero 的一行）；null 时为空
    /// </summary>
    public void setData(JSONNode row)
    {
        data = row == null ? new JSONClass() : row;
    }

    /// <summary>
    /// 玩家的武将数据；带 dress_id 的武将以它为时装数据
    /// </summary>
    public void setBackData(JSONNode back)
    {
        BackData = back == null ? new JSONClass() : back;
        forwardlevel = BackData["forwardlevel"].AsInt;
        dressdata = BackData["dress_id"].AsInt > 0 ? BackData : null;
    }

    /// <summary>
    /// 同一武将的新对象（修改它不影响原对象的进阶等级）
    /// </summary>
    public Hero copy()
    {
        Hero hero = new Hero();
        hero.setBackData(BackData);
        hero.setData(data);
        // These fields are copied after setBackData because that call resets them from the record,
        // which would drop a changed forward level or dress data. The JSON nodes themselves are
        // shared, not copied.
        hero.forwardlevel = forwardlevel;
        hero.dressdata = dressdata;
        hero.quanjiangpic2 = quanjiangpic2;
        return hero;
    }

    /// <summary>
    /// Player's instance id, while getId reads the sample id.
    /// </summary>
    public string getBackId() { return BackData["id"].Value; }
    public int getId() { return data["id"].AsInt; }
    public string getName() { return data["name"].Value; }
    public string getHeroIcon() { return data["headpic"].Value; }
    public string getForwardstep() { return data["forwardstep"].Value; }
    public string getHeroevolution() { return data["heroevolution"].Value; }
    public int getStars() { return data["stars"].AsInt; }
    public int getColor() { return data["color"].AsInt; }
    public int getQuality() { return data["quality"].AsInt; }
    public int getNation() { return data["nation"].AsInt; }

    /// <summary>
    /// 样本表的一列（数值），HeroUtil 计算属性用
    /// </summary>
    public int getAttr(string column) { return data[column].AsInt; }

    /// <summary>
    /// 阵上位置：0 主角，> 0 阵上，< 0 不在阵上
    /// </summary>
    public int getPosition() { return BackData["position"].AsInt; }
    public int getStrengthlevel() { return BackData["strengthlevel"].AsInt; }
    public int getForwardlevel() { return forwardlevel; }
    public void setForwardlevel(int level) { forwardlevel = level; }

    /// <summary>
    /// 全身像：默认样本的 quanjiangpic，换装时可临时改写
    /// </summary>
    public string getQuanjiangpic2() { return quanjiangpic2 != null ? quanjiangpic2 : data["quanjiangpic"].Value; }
    public void setQuanjiangpic2(string pic) { quanjiangpic2 = pic; }

    /// <summary>
    /// 时装数据：带 dress_id（时装道具 id）的节点，没有时为 null
    /// </summary>
    public JSONNode getDressdata() { return dressdata; }
    public void setDressdata(JSONNode node) { dressdata = node; }
}
