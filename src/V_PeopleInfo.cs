/*
 * Holds the scene references for a player info panel: labels for name, level, VIP level, coin,
 * gold, power, experience, Physical and Endurance, an experience bar, click triggers, a timer
 * label, a red marker and anchor transforms.
 */
using UnityEngine;

public class V_PeopleInfo : MonoBehaviour
{
    public UISprite Icon;
    public UILabel Name;
    public UILabel Level;
    public UILabel VipLevel;
    public UILabel Coin;
    public UILabel Gold;
    public UILabel Power;
    public UILabel Exp;
    public UILabel Physical;
    public UILabel Endurance;
    public UIProgressBar ExpProgress;
    public MVCEventTrigger BgClick;
    public MVCEventTrigger OnlineRewardBtn;
    public MVCEventTrigger GuildCopyInvacationBtn;

    public UILabel LeftTime;
    public GameObject OnlinerewardRed;
    public Transform InfoObj;
    public Transform CopyPoint_Captain;
    public Transform TipsPanel;
}
