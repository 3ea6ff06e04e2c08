/*
 * Holds links to its controller and view; init does nothing.
 */
using UnityEngine;

/// <summary>
/// 周末商店购买条目（src/ 中没有它的数据）
/// </summary>
public class M_WeekenShopBuyItem : ModelBase
{
    public C_WeekenShopBuyItem Controler;
    public V_WeekenShopBuyItem Viewer;

    public void init()
    {

    }
}
