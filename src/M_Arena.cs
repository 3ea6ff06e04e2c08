/*
 * Arena model that opens the exchange quantity dialog for one offer and logs the chosen offer and
 * count.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// 竞技场的模型（竞技场界面不在本代码里，这里只有本代码调用的部分）：打开兑换数量框，收下要兑换的项和数量
/// </summary>
public class M_Arena : ModelBase
{
    public C_Arena Controler;

    /// <summary>
    /// 打开一个兑换项的数量框（兑换项节点带 setArenaInfo 读的字段：id、cost、counts、name、itemid）
    /// </summary>
    public void show_exchange_prop(JSONNode info)
    {
        Transform obj = (Object.Instantiate(Resources.Load("Prefabs/V_LimitShopBuyProp")) as GameObject).transform;
        obj.parent = SceneConfig.instance().NGUIRoot;
        obj.localPosition = Vector3.zero;
        obj.localScale = Vector3.one;

        C_LimitShopBuyProp contr = new C_LimitShopBuyProp();
        // add_control already calls the no-argument Build, so the dialog is built twice, in this
        // order, before its info is set. The key C_BuyProp replaces any earlier registration under
        // that key.
        _root.MVCManagerInc.add_control("C_BuyProp", contr);
        contr.Build(obj.gameObject, transform);
        contr.Modeler.setArenaInfo(info);
    }

    /// <summary>
    /// 兑换数量框确定后调用：兑换项 id 与数量。兑换请求的协议号不在本代码里，这里只打印要兑换的项和数量
    /// </summary>
    public void getExchangeProp(int _shopId, int _count)
    {
        Debug.Log("Arena: exchange offer " + _shopId + " x" + _count);
    }
}
