/*
 * Stores the goods item and source type given to SetInfo, replacing both on each call.
 */
using UnityEngine;

public class M_TreasureInfo : ModelBase
{
    public C_TreasureInfo Controler;

    private Goods goods;
    private int type;

    /// <summary>
    /// 要看的物品与来源类型（调用者传 5 或 6），照给的记下
    /// </summary>
    public void SetInfo(Goods _goods, int _type)
    {
        goods = _goods;
        type = _type;
    }
}
