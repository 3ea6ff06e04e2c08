/*
 * Holds links to its controller and view; init does nothing.
 */
using UnityEngine;

/// <summary>
/// 周末商店条目（src/ 中没有它的数据）
/// </summary>
public class M_WeekenShopItem : ModelBase
{
    public C_WeekenShopItem Controler;
    public V_WeekenShopItem Viewer;

    public void init()
    {

    }
}
