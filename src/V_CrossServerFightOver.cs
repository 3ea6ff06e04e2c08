using UnityEngine;

public class V_CrossServerFightOver : UnityEngine.MonoBehaviour
{
	public MVCEventTrigger ReturnBtn;             // 返回按钮
	public MVCEventTrigger PKRewardsBtn;          // 获取PK奖励按钮
	public MVCEventTrigger PKSilverPoolBtn;       // 获取银票奖池按钮
	public MVCEventTrigger refreshBtn;             // 刷新数据按钮
	public MVCEventTrigger reportBtn;              // 战报按钮
	public MVCEventTrigger PKDetailReviewBtn;      // PK详情回顾按钮
	public MVCEventTrigger personalReward;         // 个人奖励按钮
	public MVCEventTrigger prizesBtn;              // 领取奖金按钮
	public MVCEventTrigger[] BetBtns;              // 押注按钮
	public MVCEventTrigger[] SeeFightDetails;      // 查看战斗详情按钮
	
	public UILabel[] PlayersName;          // 玩家名称
	public UILabel[] PlayersStrength;      // 玩家战力
	public UITexture[] PlayersPic;              // 玩家头像
	public Transform[] PlayersWin;         // 玩家胜利图标
	public Transform[] PlayersLose;        // 玩家失败图标
	public UILabel CompeteNow;             // 当前状态
	public Transform CompeteOver;          // 比赛结束图标
	public Transform CompeteContinue;      // 比赛进行中图标
	public UILabel LeftTime;               // 剩余时间
	public UILabel[] GetBets;             // 押注获得铜币数量
	public Transform Champion;             // 冠军自己阵营图标
	public MVCEventTrigger[] prizes;                  // 获取个人奖励按钮
	public UILabel Strength;              // 战力
	public UILabel Copper;               // 铜币
	public UILabel Gold;                 // 金币

	public UISprite[] lines;
}
