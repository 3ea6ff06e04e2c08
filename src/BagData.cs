/*
 * Keeps the player's owned items as a list of Goods, each pairing a sg_item sample row with the
 * server's per-item data. analyseArrayDatas merges server item lists into the list, and addItem
 * adds reward items locally. The query methods filter that same list by sample id, wearer or type.
 * getAllFashionData reads fashion samples straight from the database instead. checkBagFull counts
 * the list per bag against capacities read from the root's UserInfo.
 */
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// 背包：样本道具（sg_item）、玩家的道具（回包的 itemlist）、时装
/// </summary>
public class BagData
{
    private MainCore _root;
    /// <summary>
    /// Owned items. In this class only analyseArrayDatas and addItem change the list, and every
    /// query method filters it.
    /// </summary>
    private List<Goods> goodsList = new List<Goods>();

    public BagData(MainCore root)
    {
        _root = root;
    }

    /// <summary>
    /// 样本道具（没有这一行时数据为空）
    /// </summary>
    public Goods LoadSampleById(string id)
    {
        Goods goods = new Goods();
        goods.setData(getItemInfoById(id));
        return goods;
    }

    /// <summary>
    /// sg_item 的一行，没有时为 null
    /// </summary>
    public JSONNode getItemInfoById(string id)
    {
        return _root.getData("sg_item", id);
    }

    /// <summary>
    /// 时装（sg_item 中 type 14 的一行），每次新取（调用方会改写它）
    /// </summary>
    public JSONNode getFashionInfoById(string id)
    {
        return getItemInfoById(id);
    }

    /// <summary>
    /// 合并回包的 itemlist：按 id 更新或加入，count 为 0 的移除（第二个参数 src/ 里总是 false，含义不明，不用）
    /// </summary>
    public void analyseArrayDatas(JSONArray itemlist, bool flag)
    {
        if (itemlist == null)
        {
            return;
        }
        for (int i = 0; i < itemlist.Count; i++)
        {
            JSONNode back = itemlist[i];
            // Entries are matched on the server id ("id"). An unknown id adds a new Goods, and a
            // known id is updated in place.
            Goods goods = goodsList.Find(g => g.getBackId() == back["id"].Value);
            // A count of 0 or less drops the matched item. When nothing matched, Remove(null)
            // finds nothing and the entry is just skipped.
            if (back["count"].AsInt <= 0)
            {
                goodsList.Remove(goods);
                continue;
            }
            if (goods == null)
            {
                goods = new Goods();
                goodsList.Add(goods);
            }
            // The sample row is reloaded only when item_id differs from what the Goods holds. For
            // example, a Goods built for item 101 whose entry now reports item_id 102 gets row
            // 102.
            if (goods.getItemId() != back["item_id"].AsInt)
            {
                goods.setData(getItemInfoById(back["item_id"].Value));
            }
            goods.setBackData(back);
        }
    }

    /// <summary>
    /// 奖励得到的道具：加到同样本的未穿戴道具上，没有时新加一项（还没有服务器的 id）
    /// </summary>
    public void addItem(int itemId, int count)
    {
        // Only unworn items are topped up. With a free item 101 at count 2, addItem(101, 3) sets
        // its count to 5; if every 101 is worn, a new entry is added.
        List<Goods> owned = getGoodsByItemId(itemId, true);
        if (owned.Count > 0)
        {
            owned[0].BackData["count"].AsInt = owned[0].getCount() + count;
            return;
        }
        Goods goods = LoadSampleById(itemId.ToString());
        // The new entry's back data holds only item_id and count, with no server id.
        JSONNode back = new JSONClass();
        back["item_id"] = itemId.ToString();
        back["count"].AsInt = count;
        goods.setBackData(back);
        goodsList.Add(goods);
    }

    public List<Goods> getGoodsByItemId(int itemId)
    {
        return getGoodsByItemId(itemId, false);
    }

    /// <summary>
    /// 玩家拥有的某样本道具；free 为真时只要未穿戴的（可作材料的）
    /// </summary>
    public List<Goods> getGoodsByItemId(int itemId, bool free)
    {
        return goodsList.FindAll(g => g.getItemId() == itemId && (!free || g.getHeroId() == 0));
    }

    /// <summary>
    /// 武将（玩家武将 id）穿戴的道具
    /// </summary>
    public List<Goods> getGoodsByHeroId(string heroId)
    {
        // Hero ids are compared as text, so heroId "0" returns the unworn items.
        return goodsList.FindAll(g => g.getHeroId().ToString() == heroId);
    }

    /// <summary>
    /// 玩家拥有的时装（type 14）
    /// </summary>
    public List<Goods> getFashion()
    {
        return goodsList.FindAll(g => g.getType() == 14);
    }

    /// <summary>
    /// 全部时装样本（sg_item 中 type 14 的行）
    /// </summary>
    public List<FashionData> getAllFashionData()
    {
        List<FashionData> list = new List<FashionData>();
        SQLiteQuery query = new SQLiteQuery(_root.ConnDBInc.DB, "SELECT * FROM sg_item WHERE type = 14");
        JSONArray rows = query.GetAllData();
        // The query is released right after GetAllData, and the loop then reads only the returned
        // array.
        query.Release();
        for (int i = 0; i < rows.Count; i++)
        {
            FashionData fashion = new FashionData();
            fashion.initFashionDataByJSON(rows[i]);
            list.Add(fashion);
        }
        return list;
    }

    /// <summary>
    /// 背包是否已满：0 有空位；1 装备、2 宝物、3 时装、4 道具背包已满。
    /// 容量取自 UserInfo 的 equipbag / treasurebag / fashionbag / propbag（src/ 没有给出容量的来处，取最简单的读法；没有该项时不限）
    /// </summary>
    public int checkBagFull()
    {
        string[] bags = { "equipbag", "treasurebag", "fashionbag", "propbag" };
        for (int i = 0; i < bags.Length; i++)
        {
            JSONNode max = _root.UserInfo[bags[i]];
            // Bags are checked in array order, so the first full bag decides the result. Each
            // Goods counts once whatever its count field says, and a capacity that reads as null
            // skips that bag. Example: propbag 50 with 50 items of type 5 returns 4.
            if (max != null && goodsList.FindAll(g => bagOf(g) == i).Count >= max.AsInt)
            {
                return i + 1;
            }
        }
        return 0;
    }

    private int bagOf(Goods goods)
    {
        int type = goods.getType();
        // Type 1 is equipment, 11 treasure and 14 fashion, and anything else is a prop. The index
        // follows the order of the bags array in checkBagFull.
        return type == 1 ? 0 : type == 11 ? 1 : type == 14 ? 2 : 3;
    }
}
