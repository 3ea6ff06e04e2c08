using UnityEngine;

public class V_CrossServerFightPrepare : UnityEngine.MonoBehaviour
{
	public MVCEventTrigger backBtn;            // 返回按钮
	public MVCEventTrigger rewardsBtn;         // 获取排名奖励按钮
	public MVCEventTrigger explainBtn;         // 获取规则说明按钮
	public UITexture[] ChampionPic;             // 冠军图片
	public UILabel[] ChampionNameLevel;   // 冠军名称及级别
	public UILabel CompeteLeftOpenTime;        // 比赛即将开始剩余时间
	public UITexture secondPic;                 // 亚军图片
	public UILabel secondLevel;            // 亚军名称及级别
	public UITexture thirdPic;                  // 季军图片
	public UILabel thirdLevel;             // 季军名称及级别
	public MVCEventTrigger refreshBtn;         // 刷新名次按钮
	public MVCEventTrigger goinBtn;           // 挑战按钮
	public UILabel refreshText;            // 当前名次文本
	public MVCEventTrigger signUpBtn;         // 报名按钮
	public UILabel Strength;                   // 战力
	public UILabel Copper;                // 铜币
	public UILabel Gold;                  // 金币
	public UILabel OpenTime;              // 比赛开启时间倒计时
	public UILabel roundTitle;
	public Transform[] MarkT;//标识资格的勾
	public UILabel ActivityPeriod;
}
