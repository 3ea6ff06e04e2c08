/*
 * Holds the welfare screen's widgets: VIP level label, item template, generation point, scroll
 * view and reward triggers.
 */
using UnityEngine;

public class V_VIPWelfare : ViewBase
{
    public UILabel VIPLevel;
    public Transform Item;
    public Transform GeneratePoint;
    public UIScrollView ScrollView;
    public MVCEventTrigger GetRewardBtn;
    public Transform HasGetReward;
    public MVCEventTrigger LookVIPBtn;
    
    
    public Transform RewardMC;
   
}
