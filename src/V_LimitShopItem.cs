/*
 * Holds the inspector references for one shop row, filled by M_LimitShopItem.setInfo.
 */
using UnityEngine;

public class V_LimitShopItem : MonoBehaviour
{
	public UILabel titleName;
    public UILabel previousPrice;
    public UILabel NowPrice;
    public V_CommonIcon item;
    public UILabel description;
    public MVCEventTrigger buyBtn;
    public UILabel num;
    public UISprite previousCostType;
    public UISprite nowCostType;
}
