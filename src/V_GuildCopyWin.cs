/*
 * Victory screen references: side names, reward amount labels, an icon template and reward
 * container, a grid and scroll view for the list, and report, send and confirm buttons.
 */
using UnityEngine;

public class V_GuildCopyWin : MonoBehaviour
{
	public UILabel                      LeftName;
	public UILabel                      RightName;

	public UILabel						GoldNum;		
	public UILabel						LinStoneNum;	
	public UILabel						ExpNum;	
	
	public Transform					CommonIcon;		//通用icon
	public Transform					RewardNode;		//奖励容器
	public UIGrid						Grid;			//列表背景框架
	public UIScrollView					ScrollView;		//列表

	public MVCEventTrigger				CheckReportBtn;
	public MVCEventTrigger				SendReportBtn;			
	public MVCEventTrigger				ConfirmBtn;
}
