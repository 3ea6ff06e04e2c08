using UnityEngine;

public class V_CrossServerFight : UnityEngine.MonoBehaviour
{
	public MVCEventTrigger ReturnBtn;             // 返回按钮
	public MVCEventTrigger PKRewardsBtn;          // 获取PK奖励按钮
	public MVCEventTrigger refreshBtn;             // 刷新数据按钮
	public MVCEventTrigger PKReportBtn;            // PK跨服战报按钮
	public MVCEventTrigger[]TeamsBtn;              // 战队按钮
	public MVCEventTrigger[] SeeFightDetails;      // 查看战斗详情按钮
	public MVCEventTrigger[] zhuwei;

	public UILabel[] PlayersName;          // 玩家名称
	public UILabel[] PlayersLevel;         // 玩家等级
	public UISprite[] PlayersHead;         // 玩家头像
	public Transform[] PlayersWin;         // 玩家胜利图标
	public Transform[] PlayersLose;        // 玩家失败图标
	public UILabel CompeteNow;             // 当前状态
	public Transform CompeteOver;          // 比赛结束图标
	public Transform CompeteContinue;      // 比赛进行中图标
	public UILabel LeftTime;               // 剩余时间
	public MVCEventTrigger personalRewardBtn ;
	public MVCEventTrigger myPrizesBtn;
	public UISprite[]line;
}
