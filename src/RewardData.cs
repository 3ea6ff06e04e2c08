/*
 * Parses reward strings, credits each entry to the player's data through MainCore and sorts its
 * display info into per-kind lists that the getters expose. init splits the input into entries;
 * add looks each one up with StringUtil.getRewardInfo, skips those it returns null for, then
 * credits by type. Calling init again appends to the same lists and credits again.
 */
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// 回包的奖励：奖励字符串 "type|id|count,type|id|count..."（或这样的字符串组成的数组）。
/// init 把奖励加到玩家数据上（货币加到 UserInfo，道具进背包，武将进武将列表；宠物只显示），并按种类给出显示信息
/// </summary>
public class RewardData
{
    /// <summary>
    /// 货币 id 对应的 UserInfo 键：0 银币 1 金币 3 将魂 4 魂玉 5 体力 6 耐力 7 声望（键名取自 V_UserInfo 的栏目；VIP 9 不加）
    /// </summary>
    private static Dictionary<string, string> purseKeys = new Dictionary<string, string>
    {
        { "0", "copper" }, { "1", "gold" }, { "3", "herosoul" }, { "4", "jadesoul" },
        { "5", "physical" }, { "6", "endurance" }, { "7", "prestige" }
    };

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
        // A plain string node runs once; an array runs once per element, e.g. ["1|0|100,3|2001|2",
        // "4|10001|1"] yields three entries.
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
        // Unknown types such as 2, unknown currencies and entries without an id are skipped, with
        // nothing credited.
        if (info == null)
        {
            return;
        }
        string[] parts = reward.Split('|');
        // An entry without a count reads as 0; VIP (1|9|n) always does, since getRewardInfo clears
        // its count, so VIP is listed but never credited.
        int count = info["count"].AsInt;
        if (info["mInfo"] != null)
        {
            // The table row is also exposed under info, as the same node.
            info["info"] = info["mInfo"];
        }
        switch (parts[0])
        {
            case "1":
                string key;
                if (purseKeys.TryGetValue(parts[1], out key))
                {
                    root.UserInfo[key].AsInt = root.UserInfo[key].AsInt + count;
                }
                // Example: physical 50 and entry 1|5|10 give physical 60, last 10 and final "60";
                // stamina is listed only here, not in resources.
                if (parts[1] == "5")
                {
                    // 体力单独显示（M_RewardWindow 的 OldTili / NewTili）：last 得到的，final 现在的
                    JSONNode special = new JSONClass();
                    special["type"] = "1";
                    special["last"].AsInt = count;
                    special["final"] = root.UserInfo[key].Value;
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
                // One addHero call per unit of count; a count of 0 adds none, but the hero is
                // still listed.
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
        // Unlike getRewardResource, this getter and the ones below return the live lists, so a
        // caller's changes show in later calls.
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
