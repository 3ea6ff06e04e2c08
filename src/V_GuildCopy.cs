/*
 * Scene references for the guild copy screen: return and add-fight buttons, currency, level and
 * count labels, transforms for copy items, points and the captain's point, a tips panel, a reward
 * window, and the grid.
 */
using UnityEngine;

public class V_GuildCopy : MonoBehaviour
{
    public MVCEventTrigger ReturnBtn;
    public MVCEventTrigger AddFightTimesBtn;
	public UILabel		PersonalContribute;	
	public UILabel		Coin;		
	public UILabel		Gold;				
	public UILabel		CopyLevel;		
    public UILabel BulidExp;
    public UILabel NextLevelNeed;
    public UILabel LeftTimes;
    public UILabel AssistTimes;        
    public Transform    CopyItem;
    public Transform    CopyPoint;
    public Transform CopyPoint_Captain;
    public Transform TipsPanel;
    public Transform    RewardWindow;
    public UIGrid Grid;
}
