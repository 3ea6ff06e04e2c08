/*
 * Builds FashionData lists from fashion goods and turns attribute strings into per-item value
 * arrays. getValues parses a string with StringUtil.str2Array and keeps the last column of each
 * row. The public helpers either pad that list to a fixed length or combine it with a growth list
 * as base plus growth times level.
 */
using System.Collections.Generic;

/// <summary>
/// 时装数据：玩家的时装、属性字符串。属性字符串为 str2Array 格式 "类型|数值,类型|数值..."（每项取最后一列的数值；原格式不在本代码里）
/// </summary>
public class FashionDao
{
    /// <summary>
    /// 玩家已激活（拥有）的时装
    /// </summary>
    public static List<FashionData> getActivedFashion(MainCore root)
    {
        return getFashionDataByGoodsList(root.BagDataInc.getFashion());
    }

    public static List<FashionData> getFashionDataByGoodsList(List<Goods> goodsList)
    {
        List<FashionData> list = new List<FashionData>();
        foreach (Goods goods in goodsList)
        {
            FashionData fashion = new FashionData();
            fashion.initFashionDataByNewId(goods);
            list.Add(fashion);
        }
        return list;
    }

    /// <summary>
    /// 收集属性的各项数值，补足 7 项（FashionData 的属性为 7 项）
    /// </summary>
    public static string[] getCollectAttr(string collectattr)
    {
        string[] values = getValues(collectattr);
        // At least seven slots: three values give three entries plus four empty strings, while
        // nine values are all kept.
        string[] result = new string[System.Math.Max(7, values.Length)];
        for (int i = 0; i < result.Length; i++)
        {
            result[i] = i < values.Length ? values[i] : string.Empty;
        }
        return result;
    }

    /// <summary>
    /// 前四项属性在该强化等级的数值（不足补 0）：基础 + 成长 * 等级
    /// </summary>
    public static string[] getFourAttrs(string attr, string grow, int level)
    {
        string[] all = getGrowAttrByLevel(attr, grow, level);
        string[] result = new string[4];
        for (int i = 0; i < 4; i++)
        {
            // Missing items become "0", so an empty attribute string yields four zeros, and items
            // past the fourth are dropped.
            result[i] = i < all.Length ? all[i] : "0";
        }
        return result;
    }

    /// <summary>
    /// 每项属性在该强化等级的数值：基础 + 成长 * 等级
    /// </summary>
    public static string[] getGrowAttrByLevel(string attr, string grow, int level)
    {
        string[] bases = getValues(attr);
        string[] grows = getValues(grow);
        string[] result = new string[bases.Length];
        for (int i = 0; i < bases.Length; i++)
        {
            float value;
            // A value that fails to parse stays 0. Example: base "100", growth "5" and level 3
            // give "115".
            float.TryParse(bases[i], out value);
            float step = 0;
            // Growth entries missing for later items count as 0, so those items keep their base
            // value.
            if (i < grows.Length)
            {
                float.TryParse(grows[i], out step);
            }
            result[i] = (value + step * level).ToString();
        }
        return result;
    }

    private static string[] getValues(string attr)
    {
        if (string.IsNullOrEmpty(attr))
        {
            return new string[0];
        }
        string[][] rows = StringUtil.str2Array(attr);
        string[] values = new string[rows.Length];
        for (int i = 0; i < rows.Length; i++)
        {
            values[i] = rows[i][rows[i].Length - 1];
        }
        return values;
    }
}
