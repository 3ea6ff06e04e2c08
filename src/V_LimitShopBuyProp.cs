/*
 * Holds the inspector references for the buy-quantity dialog that M_LimitShopBuyProp wires.
 */
using UnityEngine;

public class V_LimitShopBuyProp : MonoBehaviour
{
    public MVCEventTrigger BuyPropClose;
    public MVCEventTrigger PropConfirmBtn;
    public MVCEventTrigger PropCancelBtn;
    public MVCEventTrigger PropDecBtn;
    public MVCEventTrigger PropDecTenBtn;
    public MVCEventTrigger PropAddBtn;
    public MVCEventTrigger PropAddTenBtn;
    public UILabel BuyPropNums;
    public UILabel PropPrice;
    public UILabel PropName;
    public UILabel PropNums;
    /// <summary>
    /// Shown only when the price escalates with each unit bought.
    /// </summary>
    public GameObject PropTipObj;
}
