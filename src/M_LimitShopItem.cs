/*
 * Shows one row of the limited shop: icon, title, description, old and discounted price, count,
 * currency sprite and a buy button enabled by status. Clicking sends "38-24" with type "2" and the
 * row's index, and M_LimitShop handles the reply.
 */
using UnityEngine;

public class M_LimitShopItem : ModelBase
{
    public V_LimitShopItem Viewer;
    public C_LimitShopItem Controler;
	
	private int buyIndex;
	
    /// <summary>
    /// Created on the first setInfo and reused when M_LimitShop refreshes the row.
    /// </summary>
    private C_CommonIcon commonIconControler;
	public void init()
    {
        Viewer.buyBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this, null)));
    }
	
	public void setInfo(SimpleJSON.JSONNode info,int _buyIndex)
	{
		buyIndex = _buyIndex;
        SimpleJSON.JSONNode rewarddata = info["rewarddata"];
        if (commonIconControler == null)
        {
            commonIconControler = new C_CommonIcon();
            commonIconControler.Build(Viewer.item.gameObject, transform);
        }
        commonIconControler.Modeler.setRewardInfo(rewarddata);
		// Reads the icon's name label, so it must run after setRewardInfo.
		Viewer.titleName.text = Viewer.item.Name.text + _root.getLanguageByCode(10700);
		
		Viewer.description.text = info["desc"].Value;
		
		Viewer.previousPrice.text = info["cost"].Value;
		
		Viewer.NowPrice.text = info["discountcost"].Value;
		
		Viewer.num.text = info["counts"].Value;
		string _previousSprite = string.Empty;
		// Only resource types 0, 1 and 4 get a sprite; other values leave an empty sprite name.
		// Both price labels use the same sprite.
		switch(info["resourcetype"].AsInt)
		{
			case 0 :
				_previousSprite = "w_0212";
				break;
			case 1 :
				_previousSprite = "w_0202";
				break;
			case 4 :
				_previousSprite = "w_0310";
				break;
		}
		
		Viewer.previousCostType.spriteName = _previousSprite;
		
		Viewer.nowCostType.spriteName = _previousSprite;
		
		// Disabling touches the collider, the UIButton's enabled and isEnabled flags and the tint.
		// The else branch restores all of them because rows are reused on refresh.
		if( !info["status"].AsBool)
        {           
            Viewer.buyBtn.gameObject.GetComponent<BoxCollider>().enabled =false;
            Viewer.buyBtn.gameObject.GetComponent<UIButton>().enabled = false;
            Viewer.buyBtn.gameObject.GetComponent<UIButton>().isEnabled = false;
            Viewer.buyBtn.gameObject.GetComponent<UISprite>().color = Color.blue;
		}
        else
        {
            Viewer.buyBtn.gameObject.GetComponent<BoxCollider>().enabled =true;
            Viewer.buyBtn.gameObject.GetComponent<UIButton>().enabled = true;
            Viewer.buyBtn.gameObject.GetComponent<UIButton>().isEnabled = true;
            Viewer.buyBtn.gameObject.GetComponent<UISprite>().color = Color.white;
        }
	}

    private void on_click()
    {
        SimpleJSON.JSONNode _sfsObj = new SimpleJSON.JSONClass();
        _sfsObj["code"] = "38-24";
        _sfsObj["data"]["type"] = "2";
        // The row index is sent as a string.
        _sfsObj["data"]["index"] = buyIndex+"";
        _root.NetProxyInc.send_to_socket_php(_sfsObj); 
    }	
}
