using UnityEngine;

public class M_CrossServerRoundDetail:ModelBase
{
	public V_CrossServerRoundDetail Viewer;

	public C_CrossServerRoundDetail Controler;

	SimpleJSON.JSONNode reportInfo;

	int requestMark;//请求类型的标志

	string attackerName;

	string defenderName;

	string final01user;

	SimpleJSON.JSONArray fightdata;

	string match_id;

	int jumpPrepareOrOverMark = 0;//跳转函数的环境标志 1代表为报名页面 2为挑战页面，3为淘汰赛前的界面
	int currentTeamIndex = 1;//当前战队的小组索引标志
	public void init()
	{
		Viewer.closeBtn.onClick.Add(new EventDelegate(this,"on_closeBtn_click",new EventData(this)));
		for(int i = 0;i<Viewer.seeFight.Length;i++)
		{
			Viewer.seeFight[i].onClick.Add(new EventDelegate(this,"on_seeFight_click",new EventData(this,i+"")));
		}
	}

	public void Destroy()
	{
	}

	public void on_seeFight_click(EventData e)
	{
		SimpleJSON.JSONNode req = new SimpleJSON.JSONClass();
		req["code"] = "47-9";
		req["data"]["match_id"] = reportInfo["raceinfo"]["match_id"];
		req["data"]["final01user"] = final01user;
		req["data"]["attackerName"] = attackerName;
		req["data"]["defenderName"] = defenderName;
		req["currentpage"].AsInt = currentTeamIndex;
		req["jumpType"].AsInt = jumpPrepareOrOverMark;
		int fightroundIndex = 0;
		switch(e.Name)
		{
			case "0":
				fightroundIndex = 0;
				break;
			case "1":
				fightroundIndex = 1;
				break;
			case "2":
				fightroundIndex = 2;
				break;
		}
		req["data"]["fightresult"] = reportInfo["raceinfo"]["attacker"].AsInt == fightdata[fightroundIndex][0].AsInt?"win":"loss";
		req["data"]["reporter_id"] = fightdata[fightroundIndex][2];//回放保存者
		req["data"]["round"] = (fightroundIndex+1).ToString();//第几个回合
		SimpleJSON.JSONNode data = new SimpleJSON.JSONClass();
		data["typevalue"].AsInt = requestMark;
		_root.MVCManagerInc.send("C_BattleProxy","setClickType",data);
		_root.MVCManagerInc.send("C_BattleProxy","get_data",req);//接受后端的数据后开始战斗场面，必须取消当前界面

		_root.MVCManagerInc.del_control("C_CrossServerRoundDetail");
	}

	public void on_closeBtn_click()
	{
		_root.MVCManagerInc.del_control("C_CrossServerRoundDetail");
	}
	public void SetNeededInfo(SimpleJSON.JSONNode _reportInfo,SimpleJSON.JSONNode _matchinfo,SimpleJSON.JSONArray _userInfo)
	{
		match_id = _reportInfo["raceinfo"]["match_id"];
		final01user = _matchinfo["final01user"][0].Value;
		reportInfo = _reportInfo;
		fightdata = _reportInfo["raceinfo"]["fightdata"] as SimpleJSON.JSONArray;
		SetInfo(_reportInfo,_userInfo);
		ForbidButtons();
	}
	public void SetInfo(SimpleJSON.JSONNode _reportInfo,SimpleJSON.JSONArray _userInfo)
	{
		for(int i = 0;i<_userInfo.Count;i++)
		{
			if(_reportInfo["raceinfo"]["attacker"].AsInt == _userInfo[i]["user_id"].AsInt)
			{
				attackerName = _userInfo[i]["nickname"];
			}
			if(_reportInfo["raceinfo"]["defender"].AsInt == _userInfo[i]["user_id"].AsInt)
			{
				defenderName = _userInfo[i]["nickname"];
			}
		}
	}
	public void SetClickTypePage(SimpleJSON.JSONNode _info)
	{
		requestMark = _info["typevalue"].AsInt;
		currentTeamIndex = _info["curClassIndex"].AsInt;
		jumpPrepareOrOverMark = _info["jumpType"].AsInt;
	}
	void ForbidButtons()
	{
		int fightCount = (reportInfo["raceinfo"]["fightdata"] as SimpleJSON.JSONArray).Count;
		for(int i = 0;i<3-fightCount;i++)
		{
			Viewer.seeFight[2-i].gameObject.GetComponent<BoxCollider>().enabled = false;
			Viewer.seeFight[2-i].gameObject.GetComponent<UIButton>().enabled = false;
			Viewer.seeFight[2-i].gameObject.GetComponent<UIButton>().isEnabled = false;
			Viewer.seeFight[2-i].gameObject.GetComponent<UISprite>().color = UnityEngine.Color.blue;
		}
	}
}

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

public class V_CrossServerFightCheer : UnityEngine.MonoBehaviour
{
	public UILabel[] name;
	public UILabel[] serverID;
	public UISprite[] headPic;//阵容中英雄头像图片
	public UILabel[] level;
	public UILabel[] strength;
	public MVCEventTrigger[] choicePoint;
	public UILabel getMoney;
	public UILabel getShengwang;
	public UILabel costMoney;
	public MVCEventTrigger confirm;
	public MVCEventTrigger cancel;
	public MVCEventTrigger close;

}


public class V_CrossServerFightDescription : UnityEngine.MonoBehaviour
{
	public MVCEventTrigger closeBtn;
}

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

public class V_CrossServerFightPrizes : UnityEngine.MonoBehaviour
{
	public UILabel title;
	public MVCEventTrigger CloseBtn;
	public UIGrid rewardListGrid;
	public Transform rewarItem;
	public UIScrollView rewardScrollView;
	public UILabel tip;
}

public class V_CrossServerFightPrizesItem : UnityEngine.MonoBehaviour
{
	public UISprite loseWin;
	public UISprite headPic;
	public UILabel money;
	public UILabel name;
	public UILabel Profitloss;
	public MVCEventTrigger getRewardBtn;
	public MVCEventTrigger[] zhanbaoBtn;
	public UILabel title;
}

public class V_CrossServerFightReoprt : UnityEngine.MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger AllReport;
	public MVCEventTrigger OwnerReport;
	public UIGrid ReportListGrid;
	public Transform FightItem;
	public UIScrollView ReportScrollView;
}

public class V_CrossServerFightReoprtItem : UnityEngine.MonoBehaviour
{
	public UILabel NameLeft;
	public UILabel NameRight;
	public Transform WinLeftT;
	public Transform WinRightT;
	public Transform LoseLeftT;
	public Transform LoseRightT;
	public UISprite HeadLeft;
	public UISprite HeadRight;
	public UILabel FightNum;
	public MVCEventTrigger SeeFightProgress;
}

public class V_CrossServerFightResult : UnityEngine.MonoBehaviour
{
	public  UISprite [] LeftGold;
	public  UISprite [] RightGold;
	public  UILabel LeftName;
	public  Transform RightWin;
	public  Transform RightLose;
	public  UILabel RightName;
	public MVCEventTrigger SureBtn;
	public MVCEventTrigger replayBtn;

	public UISprite leftText;
	public UISprite leftPic;
	public UISprite rightText;
	public UISprite rightPic;
}

public class V_CrossServerFightReward : UnityEngine.MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public UIGrid rewardListGrid;
	public Transform rewarItem;
	public UIScrollView rewardScrollView;
	public Transform tip;
}

public class V_CrossServerFightRewardItem : UnityEngine.MonoBehaviour
{
	public UILabel rewardTitle;
	public UISprite headPic;
	public UILabel name;
	public MVCEventTrigger getRewardBtn;	
}

public class V_CrossServerReward : UnityEngine.MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public UIGrid RewardsListGrid;
	public Transform RewardsItem;
	public UIScrollView scrollView;
}

public class V_CrossServerRewardItem : UnityEngine.MonoBehaviour
{
	public UILabel RewardType;
	public UIGrid ItemGrid;
	public Transform Item;
	public UIScrollView scrollView;
}

public class V_CrossServerRoundDetail : UnityEngine.MonoBehaviour
{
	public MVCEventTrigger[] seeFight;
	public MVCEventTrigger closeBtn;
}
