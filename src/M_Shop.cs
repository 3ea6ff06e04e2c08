/*
 * Opens the quantity dialog for a shop offer and gets back the chosen offer id and count, which
 * buy_prop writes to the log.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// 商城的模型（商城界面不在本代码里，这里只有本代码调用的部分）：打开购买数量框，收下要买的商品和数量
/// </summary>
public class M_Shop : ModelBase
{
    public C_Shop Controler;

    /// <summary>
    /// 打开一个商品的购买数量框（商品节点带 setShopInfo 读的字段：id、maxratio、maxbuynums、buynums、gold、name、item_id）
    /// </summary>
    public void show_buy_prop(JSONNode info)
    {
        Transform obj = (Object.Instantiate(Resources.Load("Prefabs/V_LimitShopBuyProp")) as GameObject).transform;
        obj.parent = SceneConfig.instance().NGUIRoot;
        obj.localPosition = Vector3.zero;
        obj.localScale = Vector3.one;

        C_LimitShopBuyProp contr = new C_LimitShopBuyProp();
        // The dialog controller is registered under the key C_BuyProp rather than its class name,
        // so lookups and removal must use that key.
        _root.MVCManagerInc.add_control("C_BuyProp", contr);
        contr.Build(obj.gameObject, transform);
        contr.Modeler.setShopInfo(info);
    }

    /// <summary>
    /// 购买数量框确定后调用：商品 id 与数量。购买请求的协议号不在本代码里，这里只打印要买的商品和数量
    /// </summary>
    public void buy_prop(int _shopId, int _count)
    {
        Debug.Log("Shop: buy offer " + _shopId + " x" + _count);
    }
}
