using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// 回包的奖励：奖励字符串 "type|id|count,type|id|count..."（或这样的字符串组成的数组）。
/// init 把奖励加到玩家数据上（道具进背包，武将进武将列表；货币不加：回包的 purse 就是新的货币，由调用方 RefreshPurse；宠物只显示），并按种类给出显示信息
/// </summary>
public class RewardData
{
    private List<JSONNode> resources = new List<JSONNode>();
    private List<JSONNode> items = new List<JSONNode>();
    private List<JSONNode> heros = new List<JSONNode>();
    private List<JSONNode> pets = new List<JSONNode>();
    private List<JSONNode> specials = new List<JSONNode>();

    public void init(MainCore root, JSONNode rewards)
    {
        if (rewards == null)
        {
            return;
        }
        List<string> list = new List<string>();
        JSONArray array = rewards as JSONArray;
        for (int i = 0; i < (array == null ? 1 : array.Count); i++)
        {
            string text = array == null ? rewards.Value : array[i].Value;
            if (text != string.Empty)
            {
                list.AddRange(text.Split(','));
            }
        }
        foreach (string reward in list)
        {
            add(root, reward.Trim());
        }
    }

    private void add(MainCore root, string reward)
    {
        JSONNode info = StringUtil.getRewardInfo(root, reward);
        if (info == null)
        {
            return;
        }
        string[] parts = reward.Split('|');
        int count = info["count"].AsInt;
        if (info["mInfo"] != null)
        {
            info["info"] = info["mInfo"];
        }
        switch (parts[0])
        {
            case "1":
                if (parts[1] == "5")
                {
                    // 体力单独显示（M_RewardWindow 的 OldTili / NewTili）：last 得到的，final 现在的（回包的 purse 已写入 UserInfo）
                    JSONNode special = new JSONClass();
                    special["type"] = "1";
                    special["last"].AsInt = count;
                    special["final"] = root.UserInfo["physical"].Value;
                    specials.Add(special);
                }
                else
                {
                    resources.Add(info);
                }
                break;
            case "3":
                root.BagDataInc.addItem(int.Parse(parts[1]), count);
                items.Add(info);
                break;
            case "4":
                for (int i = 0; i < count; i++)
                {
                    root.heroService.addHero(parts[1]);
                }
                heros.Add(info);
                break;
            case "5":
                pets.Add(info);
                break;
        }
    }

    /// <summary>
    /// 货币类（每次新的列表，调用方会往里加）
    /// </summary>
    public List<JSONNode> getRewardResource()
    {
        return new List<JSONNode>(resources);
    }

    public List<JSONNode> getRewardItems()
    {
        return items;
    }

    public List<JSONNode> getRewardHeros()
    {
        return heros;
    }

    public List<JSONNode> getRewardPets()
    {
        return pets;
    }

    /// <summary>
    /// 特殊资源（type 1 体力）：{type, last, final}
    /// </summary>
    public List<JSONNode> getSpecialRewardResource()
    {
        return specials;
    }
}
