using UnityEngine;

/// <summary>
/// Widgets of one single-recharge row. M_SingleRechargeItem writes the texts and icon, and
/// setButtonStatus drives RewardBtnColor, RewardBtnCollider, RewardBtnTips and FinishTip together.
/// </summary>
public class V_SingleRechargeItem : ViewBase
{
    public UILabel ActivityTitle;
    public UILabel ActivityDes;
    public UILabel ActivityTime;
    public UILabel ActivityReward;
    public MVCEventTrigger RewardBtn;
    public GrayColor RewardBtnColor;
    public BoxCollider RewardBtnCollider;
    public UILabel RewardBtnTips;
    public Transform RewardIconParent;
    public UISprite IconFrame;
    public UISprite IconSprite;
    public Transform FinishTip;
}
