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
