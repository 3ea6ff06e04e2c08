/*
 * One row of the guess list. setInfo fills the title, stake, profit and the guessed player's name
 * and picture. It also keeps the match id, race, per-round fight data and the attacker and
 * defender names, and locks the buttons that do not apply. Each of three report buttons sends a
 * round's replay request through C_BattleProxy, along with the values that SetClickTypePage
 * stores. The reward button sends 47-11, whose reply refreshes the purse, grants rewards, shows a
 * tip and locks the button.
 */
using UnityEngine;
using SimpleJSON;

public class M_CrossServerFightPrizesItem : ModelBase
{
    public V_CrossServerFightPrizesItem Viewer;
    public C_CrossServerFightPrizesItem Controler;

	private string match_id;
	private string race;
	private JSONArray fightdata;
	private JSONNode reportInfo;
	private string attackerName;
	private string defenderName;
	private string final01user;

	private int getRewardMark;
	
	private int requestMark;
	private int currentTeamIndex;
	private int jumpPrepareOrOverMark;
	
//---------------------------------------------------------------------------------------
	public void init ()
	{
		//加入事件监听器
        Viewer.getRewardBtn.onClick.Add(new EventDelegate(this, "on_getRewardBtn_click", new EventData(this, null)));
		
		for (int i = 0; i < 3; i++)
		{
			// Each button passes its index as the event name, "0" to "2", which
			// on_zhanbaoBtn_click reads back.
			Viewer.zhanbaoBtn[i].onClick.Add(new EventDelegate(this, "on_zhanbaoBtn_click", new EventData(this, i.ToString())));
		}
		
		//网络返回
		EventCenter.instance().asyn_add(this,"Php_47_11");
	}
	
	public void Destroy ()
	{
		EventCenter.instance().remove(this,"Php_47_11");
	}
	
	public void on_zhanbaoBtn_click(EventData e)
	{
		JSONNode j = new JSONClass();
		j["code"] = "47-9";
		j["data"]["match_id"] = match_id;
		j["data"]["final01user"] = final01user;
		j["data"]["attackerName"] = attackerName;
		j["data"]["defenderName"] = defenderName;
		j["currentpage"].AsInt = currentTeamIndex;
		j["jumpType"].AsInt = jumpPrepareOrOverMark;
		
		int fightroundIndex = 0;
		// The name picks the round; any other name leaves round 0.
		switch (e.Name)
		{
			case "0":
			{
				fightroundIndex = 0;
				break;
			}
			case "1":
			{
				fightroundIndex = 1;
				break;
			}
			case "2":
			{
				fightroundIndex = 2;
				break;
			}
		}
		// "fightresult" is "win" when the race's attacker id equals element 0 of that round's
		// entry, otherwise "loss"; element 2 is sent as reporter_id, and the round number goes out
		// 1-based.
		j["data"]["fightresult"] = reportInfo["raceinfo"]["attacker"].AsInt == fightdata[fightroundIndex][0].AsInt ? "win" : "loss";
		j["data"]["reporter_id"] = fightdata[fightroundIndex][2];
		j["data"]["round"] = (fightroundIndex + 1).ToString();
		
		JSONNode json = new JSONClass();
		json["typevalue"].AsInt = requestMark;
		// C_BattleProxy gets the type through setClickType before it gets the data request.
		_root.MVCManagerInc.send("C_BattleProxy","setClickType",json);
		
		_root.MVCManagerInc.send("C_BattleProxy","get_data",j);
	}
	
	public void Php_47_11(EventData e)
	{
		JSONNode o = e.Data as JSONNode;
        JSONNode response = o["content"];
        _root.RefreshPurse(response["purse"]);
		
		JSONNode rewardInfo = response["rewards"];
		
		RewardData rd = new RewardData();
		rd.init(_root, rewardInfo);
		
		SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10909));
		// getRewardMark is set only by this row's reward click, so only the row that asked locks
		// its button.
		if (getRewardMark == 1) 
		{
			ForbidenGetReward();
		}
	}

	
//-------------------------------------------privatemethods
	public void setInfo (JSONNode _reportInfo, JSONArray _userInfo, JSONNode _matchinfo)
	{
		reportInfo = _reportInfo;
		// The first id in the match's final01user is kept to send with report requests.
		final01user = _matchinfo["final01user"][0].Value;
		
		match_id = _reportInfo["match_id"];
		race = _reportInfo["race"];
		fightdata = _reportInfo["raceinfo"]["fightdata"] as JSONArray;
		
		int strId = 0;
		// The race picks the title's first language code; "final01" and "end" share one, and an
		// unknown race leaves 0.
		switch (_reportInfo["race"].Value)
		{
			case "final01":
			case "end":
			{
				strId = 10401;
				break;
			}
			case "final02":
			{
				strId = 10402;
				break;
			}
			case "final04":
			{
				strId = 10403;
				break;
			}
			case "final08":
			{
				strId = 10404;
				break;
			}
			case "final16":
			{
				strId = 10405;
				break;
			}
			case "final32":
			{
				strId = 10406;
				break;
			}
		}
		Viewer.title.text = _root.getLanguageByCode(strId) + _root.getLanguageByCode(10902) + _root.getLanguageByCode(10409);
		Viewer.money.text = _reportInfo["guesscopper"];
		Viewer.Profitloss.text = _reportInfo["rewardcopper"];

		// A single pass over the user list finds the guessed winner's name and picture and the
		// attacker and defender names.
		for (int i = 0; i < _userInfo.Count; i++)
		{
			if (_reportInfo["guesswinner"].AsInt == _userInfo[i]["user_id"].AsInt)
			{
				Viewer.name.text = _userInfo[i]["nickname"];
				if (_userInfo[i]["dress_id"].AsInt > 0)
				{
					// A positive dress_id picks the icon through HeroIconUtil; otherwise the
					// sg_hero "headpic" column is used.
					Viewer.headPic.spriteName = HeroIconUtil.getHeadPicByOther(_userInfo[i]["dress_id"].AsInt, _userInfo[i]["gender"].AsInt, _root);
				}
				else
				{
					Viewer.headPic.spriteName = LoadHeadPicByHeroID(_userInfo[i]["hero_id"].AsInt);
				}
			}
			
			if (_reportInfo["raceinfo"]["attacker"].AsInt == _userInfo[i]["user_id"].AsInt)
			{
				attackerName = _userInfo[i]["nickname"].Value;
			}
			
			if (_reportInfo["raceinfo"]["defender"].AsInt == _userInfo[i]["user_id"].AsInt)
			{
				defenderName = _userInfo[i]["nickname"].Value;
			}
		}
		
		//建立数据 ~ 输赢图下图标显示 ~ 领取奖励隐藏
		if (_reportInfo["raceinfo"]["fightdata"].Value == "null")
		{
			//禁用领取奖励按钮
			ForbidenGetReward();
			for (int i = 0; i < 3; i++)
			{
				//禁用所有的战报按钮
				ForbidSeeFightDetailButton(i);
			}
			return;
		}
		
		// A positive rewardtime clears the result sprite and locks the reward button; the
		// guessstatus check below can set the sprite again.
		if (_reportInfo["rewardtime"].AsInt > 0)
		{
			Viewer.loseWin.spriteName = string.Empty;
			ForbidenGetReward();
		}

		// Only "win" leaves the reward button usable, and then only if the rewardtime check did
		// not lock it.
		if (_reportInfo["guessstatus"].Value == "win")
		{
			Viewer.loseWin.spriteName = "kuafu0001_";
			Viewer.loseWin.gameObject.SetActive(true);
		}
		else if (_reportInfo["guessstatus"].Value == "loss")
		{
			Viewer.loseWin.spriteName = "kuafu0002_";
			Viewer.loseWin.gameObject.SetActive(true);
			ForbidenGetReward();
		}
		else
		{
			Viewer.loseWin.spriteName = string.Empty;
			ForbidenGetReward();
		}
		
		//禁用战报
		for (int i = 0; i < 3 - (_reportInfo["raceinfo"]["fightdata"] as JSONArray).Count; i++)
		{
			//禁用所有的战报按钮
			ForbidSeeFightDetailButton(2 - i);
		}
	}

	public void SetClickTypePage (JSONNode _info)
	{
		requestMark = _info["typevalue"].AsInt;
		currentTeamIndex = _info["curClassIndex"].AsInt;
		jumpPrepareOrOverMark = _info["jumpType"].AsInt;
	}

	public void on_getRewardBtn_click (EventData e)
	{
		getRewardMark = 1;
		JSONNode j = new JSONClass();
		j["code"] = "47-11";
		j["data"]["match_id"] = match_id;
		j["data"]["race"] = race;
		
		_root.NetProxyInc.send_to_socket_php(j, true);
	}
	
	public string LoadHeadPicByHeroID (int hero_id)
	{
		string headPicName = string.Empty;
		string query = "SELECT * FROM sg_hero WHERE id = ?";
		SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, query);
		qr.Bind(hero_id);
		
		// If several rows match, the last row's "headpic" is returned; if none match, an empty
		// string.
		while (qr.Step())
		{
			headPicName = qr.GetString("headpic");
		}
		qr.Release();
		
		return headPicName;
	}

	private void ForbidenGetReward ()
	{
		// Uses the same four-way disable as the lobby's sign-up button.
		Viewer.getRewardBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
		Viewer.getRewardBtn.gameObject.GetComponent<UIButton>().enabled = false;
		Viewer.getRewardBtn.gameObject.GetComponent<UIButton>().isEnabled = false;
		Viewer.getRewardBtn.gameObject.GetComponent<UISprite>().color = Color.blue;
	}
	
	private void ForbidSeeFightDetailButton (int indexOfButton)
	{
		Viewer.zhanbaoBtn[indexOfButton].gameObject.GetComponent<BoxCollider>().enabled = false;
		Viewer.zhanbaoBtn[indexOfButton].gameObject.GetComponent<UIButton>().enabled = false;
		Viewer.zhanbaoBtn[indexOfButton].gameObject.GetComponent<UIButton>().isEnabled = false;
		Viewer.zhanbaoBtn[indexOfButton].gameObject.GetComponent<UISprite>().color = Color.blue;
	}
}
