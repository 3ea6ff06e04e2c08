/*
 * Drives the buy-quantity dialog. init wires close, cancel, confirm and the ±1 and ±10 buttons.
 * setShopInfo or setArenaInfo fills the dialog and sets tag, which decides whether confirm goes to
 * M_Shop.buy_prop or to M_Arena.getExchangeProp. With maxratio above 0, each further unit costs
 * more, up to maxratio times price.
 */
using UnityEngine;

public class M_LimitShopBuyProp : ModelBase
{
    public V_LimitShopBuyProp Viewer;
    public C_LimitShopBuyProp Controler;
	
	/// <summary>
	/// shopId is sent on confirm, nowCount is the chosen quantity, maxbuynums is the total limit
	/// and buynums the number already bought.
	/// </summary>
	private int shopId, nowCount, maxbuynums, buynums;
	/// <summary>
	/// When above 0, the unit bought as the n-th overall costs price × min(maxratio, n).
	/// </summary>
	private float maxratio;
	private int price;
    /// <summary>
    /// 1 means shop and 2 arena; any other value makes confirm send nothing.
    /// </summary>
    private int tag;
	
	public void init()
	{
		Viewer.BuyPropClose.onClick.Add(new EventDelegate(this, "on_prophide_click", new EventData(this, null)));
		Viewer.PropCancelBtn.onClick.Add(new EventDelegate(this, "on_prophide_click", new EventData(this, null)));
		Viewer.PropConfirmBtn.onClick.Add(new EventDelegate(this, "on_propbuy_click", new EventData(this, null)));
		Viewer.PropDecBtn.onClick.Add(new EventDelegate(this, "on_propnumchange_click", new EventData(this, null, -1)));
		Viewer.PropDecTenBtn.onClick.Add(new EventDelegate(this, "on_propnumchange_click", new EventData(this, null, -10)));
		Viewer.PropAddBtn.onClick.Add(new EventDelegate(this, "on_propnumchange_click", new EventData(this, null, 1)));
		Viewer.PropAddTenBtn.onClick.Add(new EventDelegate(this, "on_propnumchange_click", new EventData(this, null, 10)));	
	}
	
	public void on_prophide_click(EventData e)
	{
        _root.MVCManagerInc.del_control("C_BuyProp");
	}
	
	/// <summary>
	/// 改变购买数量（-10、-1、+1、+10）：数量在 1 和还能买的次数之间，价格跟着变
	/// </summary>
	public void on_propnumchange_click(EventData e)
	{
		nowCount += (int)e.Data;
		// The upper cap applies first and the floor second, so the count stays at 1 even when
		// nothing remains to buy.
		if (nowCount > maxbuynums - buynums)
		{
			nowCount = maxbuynums - buynums;
		}
		if (nowCount < 1)
		{
			nowCount = 1;
		}
		float cost = 0;
		// Example: price 10, maxratio 3, buynums 1 and nowCount 3 give multipliers 2, 3 and 3, so
		// the cost is 80.
		for (int i = 1; i <= nowCount; i++)
		{
			cost += (maxratio > 0 ? Mathf.Min(maxratio, buynums + i) : 1) * price;
		}
		Viewer.BuyPropNums.text = nowCount.ToString();
		Viewer.PropPrice.text = cost.ToString();
	}
	
	public void on_propbuy_click(EventData e)
	{
        // The dialog closes before the purchase is dispatched with nowCount.
        _root.MVCManagerInc.del_control("C_BuyProp");
		
        if (tag == 1)
        {
            (_root.MVCManagerInc.get_model("C_Shop") as M_Shop).buy_prop(shopId, nowCount);
        }
        else if (tag == 2)
        {
            (_root.MVCManagerInc.get_model("C_Arena") as M_Arena).getExchangeProp(shopId, nowCount);
        }
	}
	
    public void setShopInfo(SimpleJSON.JSONNode info)
    {
        tag = 1;

        shopId = info["id"].AsInt;
        maxratio = info["maxratio"].AsFloat;
        maxbuynums = info["maxbuynums"].AsInt;
        buynums = info["buynums"].AsInt;
        price = info["gold"].AsInt;
        nowCount = 1;
        Viewer.BuyPropNums.text = "1";
        if (maxratio > 0)
        {
            // Same as the loop in on_propnumchange_click for one unit; the tip shows only when
            // prices escalate.
            Viewer.PropPrice.text = (Mathf.Min(maxratio, buynums + 1) * price).ToString();
            Viewer.PropTipObj.SetActive(true);
        }
        else
        {
            Viewer.PropTipObj.SetActive(false);
            Viewer.PropPrice.text = price.ToString();
        }

        Viewer.PropName.text = info["name"];

        // Owned count comes from the first bag entry with this item id, or "0" when there is none,
        // and fills $X$ of template 10048.
        System.Collections.Generic.List<Goods> _goodsList = _root.BagDataInc.getGoodsByItemId(info["item_id"].AsInt);
        string str = _root.getLanguageByCode(10048);

        string nums;

        if (_goodsList.Count == 0)
        {
            nums = "0";
        }
        else
        {
            nums = _goodsList[0].getCount().ToString();
        }

        Viewer.PropNums.text = str.Replace("$X$", nums);

    }

    public void setArenaInfo(SimpleJSON.JSONNode info)
    {
        tag = 2;

        shopId = info["id"].AsInt;
        price = info["cost"].AsInt;
        maxbuynums = info["counts"].AsInt;
        // Arena prices are flat and nothing counts as already bought, so the cap is just "counts".
        buynums = 0;
        maxratio = 0;
        nowCount = 1;
        Viewer.BuyPropNums.text = "1";

        Viewer.PropPrice.text = price.ToString();
        Viewer.PropName.text = info["name"];

        System.Collections.Generic.List<Goods> _goodsList = _root.BagDataInc.getGoodsByItemId(info["itemid"].AsInt);
        string str = _root.getLanguageByCode(10048);

        string nums;

        if (_goodsList.Count == 0)
        {
            nums = "0";
        }
        else
        {
            nums = _goodsList[0].getCount().ToString();
        }

        Viewer.PropNums.text = str.Replace("$X$", nums);
    }
}
