/*
 * Holds the inspector references that M_LimitLottery wires and fills for the lottery screen.
 */
using UnityEngine;

public class V_LimitLottery : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;
    public MVCEventTrigger RunOneBtn;
    public MVCEventTrigger RunTenBtn;
    public MVCEventTrigger HelpBtn;
    public UITextList RewardInfo;
    public UITextList ScoreRankInfo;
    public UILabel ActivityTimes;
    public UILabel FreeTimes;
    public UILabel CostGold;
    public UILabel Scores;
    /// <summary>
    /// Moved by M_LimitLottery.Update across the grid cells and parked on the result cell.
    /// </summary>
    public Transform SelectObj;
    /// <summary>
    /// Cloned once per prize cell; RewardMC is cloned for each reward window.
    /// </summary>
    public Transform RewardItem;
    public Transform RewardMC;
    public GameObject HelpObj;
    public MVCEventTrigger HelpCloseBtn;
    public MVCEventTrigger HelpConfirmBtn;
}
