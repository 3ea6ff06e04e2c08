/*
 * Drives the cross-server tournament lobby screen. init wires the buttons, subscribes to the 47-1,
 * 47-2 and 47-3 replies, and asks the server for match info with code 47-1. SetDataAndViewInfo
 * unpacks each 47-1 reply into shared fields: stage status, the player's sign-up state, remaining
 * seconds, match id, user list and reward data. The click handlers and later replies read those
 * fields. Php_47_1 then lays out the sign-up, refresh and enter buttons, starts a once-per-second
 * CountDown or auto-enters the bracket view. When time runs out, BringCurrentFightResult waits two
 * seconds and requests 47-1 again, so the screen polls itself forward through the stages.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections;

public class M_CrossServerFightPrepare : ModelBase
{
    public V_CrossServerFightPrepare Viewer;
    public C_CrossServerFightPrepare Controler;

	/// <summary>
	/// Seconds left as sent by the server; CountDown lowers it by one each second, and it decides
	/// whether the countdown is started at all.
	/// </summary>
	private int remainsTime;
	/// <summary>
	/// The player's "userstatus" from the server; Php_47_1 treats "apply", "in" and "out" all as
	/// signed up.
	/// </summary>
	private string isSelfSignUp;
	private string match_id;
	/// <summary>
	/// The match's "userlist"; SetRaceResult searches it for the podium players' entries.
	/// </summary>
	private JSONArray userInfo;
	/// <summary>
	/// Kept from the latest reply only to hand to the reward screen.
	/// </summary>
	private JSONNode rewardInfo;
	/// <summary>
	/// Set to 1 by a "final32" reply and cleared by the next "final16" reply after it has
	/// auto-entered, so that jump happens once per pass through the 32 stage.
	/// </summary>
	private int isAutoJumpMark;

	/// <summary>
	/// Empty until the first 47-1 reply; on_Goin_click does nothing for a status it does not list,
	/// this empty start value included.
	/// </summary>
	private string currentFightstatus = string.Empty;

//---------------------------------------------------------------------------------------
	public void init ()
	{
        //加入事件监听器
        Viewer.backBtn.onClick.Add(new EventDelegate(this, "on_backBtn_click", new EventData(this, null)));
		Viewer.explainBtn.onClick.Add(new EventDelegate(this, "on_explainBtn_click", new EventData(this, null)));
		Viewer.rewardsBtn.onClick.Add(new EventDelegate(this, "on_rewardsBtn_click", new EventData(this, null)));
		Viewer.refreshBtn.onClick.Add(new EventDelegate(this, "on_refreshBtn_click", new EventData(this, null)));
		Viewer.signUpBtn.onClick.Add(new EventDelegate(this, "on_SignUp_click", new EventData(this, null)));
		Viewer.goinBtn.onClick.Add(new EventDelegate(this, "on_Goin_click", new EventData(this, null)));

		
		// Each subscription here is paired with a remove in Destroy, which must be called when the
		// screen goes away.
		EventCenter.instance().asyn_add(this,"Php_47_1");
		EventCenter.instance().asyn_add(this,"Php_47_2");
		EventCenter.instance().asyn_add(this,"Php_47_3");
		// First info request; its reply drives the whole layout through Php_47_1.
		RequestCrossServerinfo();
	}
	
	public void on_backBtn_click (EventData e)
	{
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);
	}
	
	public void on_explainBtn_click (EventData e)
	{
		C_CrossServerFightDescription c = new C_CrossServerFightDescription();
		_root.MVCManagerInc.add_control("C_CrossServerFightDescription", c);
	}
	
	public void on_rewardsBtn_click (EventData e)
	{
		C_CrossServerReward c = new C_CrossServerReward();
		_root.MVCManagerInc.add_control("C_CrossServerReward", c);
		// rewardInfo is whatever the last 47-1 reply held, so it is null if the button is pressed
		// before any reply arrives.
		c.Modeler.SetRewardInfo(rewardInfo);
		c.Modeler.SetItemData();
	}
	
	public void on_refreshBtn_click (EventData e)
	{
		JSONNode j = new JSONClass();
		j["code"] = "47-3";
		// match_id comes from the last 47-1 reply.
		j["data"]["match_id"] = match_id;
		_root.NetProxyInc.send_to_socket_php(j, true);
	}
	
	public void on_SignUp_click (EventData e)
	{
		JSONNode j = new JSONClass();
		j["code"] = "47-2";
		j["data"]["match_id"] = match_id;
		_root.NetProxyInc.send_to_socket_php(j, true);
		// Re-asks for info straight after the sign-up request so the layout picks up the new
		// sign-up state; both requests go out back to back, without waiting for the 47-2 reply.
		RequestCrossServerinfo();
	}
	
	public void Php_47_2(EventData e)
	{

	}
	
	public void Php_47_3(EventData e)
	{
	}

	public void on_Goin_click (EventData e)
	{
		// Routes by stage: the last two rounds and "end" open the "CrossServerFightOver" screen,
		// and the rounds of 16, 8 and 4 open "CrossServerFight". During "final32" no screen opens;
		// info is asked for again after two seconds instead. "prepare", "apply" and unknown
		// statuses do nothing.
		switch (currentFightstatus)
		{
			case "final02":
			case "final01":
			case "end":
			{
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["CrossServerFightOver"]);
				break;
			}
			case "final16":
			case "final08":
			case "final04":
			{
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["CrossServerFight"]);
				break;
			}
			case "final32":
			{
				StartCoroutine(BringCurrentFightResult());
				break;
			}
		}
	}

	public void RequestCrossServerinfo ()
	{
		JSONNode j = new JSONClass();
        j["code"] = "47-1";
        // The info request carries no match id, so "data" is sent as an empty string.
        j["data"] = string.Empty;
        _root.NetProxyInc.send_to_socket_php(j, true);
	}

	public void Php_47_1(EventData e)
	{
		//显示号角和玩家数值
		SetTopInfo();

		// The reply payload sits under "content".
		JSONNode o = e.Data as JSONNode;
        JSONNode response = o["content"];
        
		//获取现时的赛制状态
		SetDataAndViewInfo(response);
		
		//隐藏开赛倒计时
		if (currentFightstatus != "prepare" && currentFightstatus != "apply") 
			{
				// The opening-time label stays only while the stage is "prepare" or "apply".
				Viewer.OpenTime.gameObject.SetActive(false);
		}
		
		//根据是否报名对界面进行调整
		if (isSelfSignUp == "apply" || isSelfSignUp == "in" || isSelfSignUp == "out")
		{
			//控制刷新按钮的显示情况
			if (currentFightstatus == "prepare" || currentFightstatus == "apply")
			{
				// Signed up: before play starts only refresh is offered; once rounds run, only the
				// enter button is shown.
				Viewer.refreshBtn.gameObject.SetActive(true);
				Viewer.goinBtn.gameObject.SetActive(false);
			}
			else
			{
				Viewer.goinBtn.gameObject.SetActive(true);
				Viewer.refreshBtn.gameObject.SetActive(false);
			}
			Viewer.explainBtn.gameObject.SetActive(true);
			Viewer.signUpBtn.gameObject.SetActive(false);
			// "final01" picks one title language code; every other status picks the other.
			Viewer.roundTitle.text = _root.getLanguageByCode(currentFightstatus == "final01" ? 10914 : 10904);
		}
		else
		{
			Viewer.goinBtn.gameObject.SetActive(false);
			Viewer.refreshBtn.gameObject.SetActive(false);
			//初赛尚未开始 -- 报名不可点
			if (currentFightstatus == "prepare")
			{
				Viewer.signUpBtn.gameObject.SetActive(true);
				// The button is shut off four ways at once: the UIButton component, its isEnabled
				// state, the collider that takes clicks, and a blue tint.
				Viewer.signUpBtn.gameObject.GetComponent<UIButton>().enabled = false;
				Viewer.signUpBtn.gameObject.GetComponent<UIButton>().isEnabled = false;
				Viewer.signUpBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
				Viewer.signUpBtn.gameObject.GetComponent<UISprite>().color = Color.blue;
				Viewer.roundTitle.text = _root.getLanguageByCode(10903);
			}
			//初赛报名进行时 -- 报名可点
			else if (currentFightstatus == "apply")
			{
				// The same four settings are reversed, so the button is shown white and takes
				// clicks.
				Viewer.signUpBtn.gameObject.SetActive(true);
				Viewer.signUpBtn.gameObject.GetComponent<UIButton>().enabled = true;
				Viewer.signUpBtn.gameObject.GetComponent<UIButton>().isEnabled = true;
				Viewer.signUpBtn.gameObject.GetComponent<BoxCollider>().enabled = true;
				Viewer.signUpBtn.gameObject.GetComponent<UISprite>().color = Color.white;
				Viewer.roundTitle.text = _root.getLanguageByCode(10905);
			}
			else
			{
				// Not signed up, but rounds are already running: the enter button is still
				// offered.
				Viewer.explainBtn.gameObject.SetActive(true);
				Viewer.goinBtn.gameObject.SetActive(true);
				Viewer.roundTitle.text = _root.getLanguageByCode(currentFightstatus == "final01" ? 10914 : 10904);
			}
		}
		
		switch (currentFightstatus)
		{
			case "apply":
			{
				// During "apply" with time left, the countdown starts unless it is already
				// running; with zero or less left, info is asked for again after two seconds.
				if (remainsTime > 0)
				{
					if (!IsInvoking("CountDown")) {
						InvokeRepeating ("CountDown", 0, 1.0f);
					}
				}
				else
				{
					//用StartCoroutine重新再问一次数据服
					StartCoroutine(BringCurrentFightResult());
					
				}
				break;
			}
			case "final32":
			{
				// Trace: a "final32" reply sets the mark and calls on_Goin_click, which asks again
				// in two seconds. This repeats reply after reply until the status reads "final16";
				// that reply sees the mark, jumps once into "CrossServerFight" and clears it.
				isAutoJumpMark = 1;
				on_Goin_click(e);
				break;
			}
			case "final16":
			{
				if (isAutoJumpMark == 1)
				{
					on_Goin_click(e);
					isAutoJumpMark = 0;
				}
				break;
			}
			case "end":
			{
				// At "end" every time label is hidden and the podium is filled from matchinfo.
				Viewer.OpenTime.gameObject.SetActive(false);
				Viewer.CompeteLeftOpenTime.gameObject.SetActive(false);
				Viewer.ActivityPeriod.gameObject.SetActive(false);
				SetRaceResult(response["matchinfo"]);
				break;
			}
		}
		// Starts the countdown for any status with seconds left; the IsInvoking check keeps this
		// and the "apply" branch from starting a second repeat.
		if (remainsTime > 0)
		{
			if (!IsInvoking("CountDown")) {
				InvokeRepeating ("CountDown", 0, 1.0f);
			}
		}
	}

	public void Destroy ()
	{
		EventCenter.instance().remove(this,"Php_47_1");
		EventCenter.instance().remove(this,"Php_47_2");
		EventCenter.instance().remove(this,"Php_47_3");
	}
	

	//------------------------------------------------------------------------private methods
	
	private void SetActivityStartEndTime (long _startTime, long _endTime)
	{
        // Inputs are Unix seconds turned into UTC dates; for example, _startTime 86400 gives 1970,
        // 1 and 2 as the start's year, month and day parts.
        System.DateTime start = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds(_startTime);
		System.DateTime end = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds(_endTime);
		
		// Each date part is followed by a localized suffix, and the two dates are joined by a
		// dash.
		string strTime = start.Date.Year + _root.getLanguageByCode(10252)
						+ start.Date.Month + _root.getLanguageByCode(10253)
						+ start.Date.Day + _root.getLanguageByCode(10254)
						+ "——" + end.Date.Year + _root.getLanguageByCode(10252)
						+ end.Date.Month + _root.getLanguageByCode(10253)
						+ end.Date.Day + _root.getLanguageByCode(10254);
		Viewer.ActivityPeriod.text = strTime;
	}

	public void SetRaceResult (JSONNode _info)
	{
        // Ids stay 0 when the data holds no match for them.
        int firstuser = 0;
		int seconduser = 0;
		int thirduser = 0;
        
        JSONNode champion = new JSONClass();
		
		//根据id向player3传unit
        firstuser = _info["final01user"][0].AsInt;
		seconduser = (_info["final02user"][0].AsInt) != firstuser ? _info["final02user"][0].AsInt:_info["final02user"][1].AsInt;
		
		// Third place is the final03user id that is neither champion nor runner-up; if more than
		// one qualifies, the last one wins.
		for (int i = 0; i < 3; i++)
		{
			if ((firstuser != _info["final03user"][i].AsInt) && (seconduser != _info["final03user"][i].AsInt))
			{
				thirduser = _info["final03user"][i].AsInt;
			}
		}
		
		// Files the three players' userlist entries under keys "0", "1" and "2" for the display
		// loop below.
		for (int j = 0; j < userInfo.Count; j++)
		{
			if (firstuser == userInfo[j]["user_id"].AsInt)
			{
				champion["0"] = userInfo[j];
			}
			else if (seconduser == userInfo[j]["user_id"].AsInt)
			{
				champion["1"] = userInfo[j];
			}
			else if (thirduser == userInfo[j]["user_id"].AsInt)
			{
				champion["2"] = userInfo[j];
			}
		}
		
		//显示冠、亚、季军
		for (int k = 0; k < 3; k++)
		{
			// k is the rank: 0 champion, 1 runner-up, 2 third.
			Viewer.MarkT[k].active = true;
			Viewer.ChampionNameLevel[k].text = (string)champion[k.ToString()]["nickname"] + " lv." + (string)champion[k.ToString()]["level"];
			Viewer.ChampionNameLevel[k].active = true;

			string headPicName = string.Empty;
			// A positive dress_id picks the picture through HeroIconUtil; otherwise the picture
			// name is read from the sg_hero table.
			if (champion[k.ToString()]["dress_id"].AsInt > 0)
			{
				headPicName = HeroIconUtil.getQuanjiangPicByOther(champion[k.ToString()]["dress_id"].AsInt, champion[k.ToString()]["gender"].AsInt, _root);
			}
			else
			{
                headPicName = LoadHeadPicByHeroID(champion[k.ToString()]["hero_id"].AsInt);
			}

			Viewer.ChampionPic[k].mainTexture = SceneConfig.instance().LoadTexture("DialogHead/" + headPicName, "CrossServerFightPrepare");
			Viewer.ChampionPic[k].MakePixelPerfect();

			// Runs after the texture is loaded and sized, so the rank scale and mark offset apply
			// to the picture that is shown.
			SetCrownPostion(k, headPicName);
		}

	}
	
	public void SetTopInfo ()
	{
		JSONNode u = _root.UserInfo;
		// The top bar shows values from the global user info, not from the match reply.
		Viewer.Strength.text = u["strength"];
		Viewer.Copper.text = u["copper"];
		Viewer.Gold.text = u["gold"];
	}
	
	public string LoadHeadPicByHeroID (int hero_id)
	{
		string headPicName = string.Empty;
		// This is a parameterised lookup. If several rows match, the last row's "quanjiangpic" is
		// returned; if none match, an empty string.
		string query = "SELECT * FROM sg_hero WHERE id = ?";
		SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, query);
		qr.Bind(hero_id);
		
		while (qr.Step())
		{
			headPicName = qr.GetString("quanjiangpic");
		}
		// The query is released once stepping ends.
		qr.Release();
		
		return headPicName;
	}

	private IEnumerator BringCurrentFightResult ()
	{
		//等待两秒之后再请求数据服
		yield return new WaitForSeconds(2);
		RequestCrossServerinfo();
	}

	private void CountDown ()
	{
		// Trace: with remainsTime 2, the ticks show 2, 1 and 0, and the fourth tick sees -1.
		// CancelInvoke without arguments stops every Invoke on this component, the countdown
		// included.
		if (remainsTime < 0)
		{
			StartCoroutine(BringCurrentFightResult());
			CancelInvoke();
		}
		else
		{
			Viewer.CompeteLeftOpenTime.text = StringUtil.getFormatTime(remainsTime);
			remainsTime--;
		}
	}
	
	private void SetDataAndViewInfo (JSONNode _phpInfo)
	{
		// The opening hour is shown followed by a colon.
		Viewer.OpenTime.text = _phpInfo["matchinfo"]["openhour"].Value + ":";
		remainsTime = _phpInfo["matchinfo"]["remainseconds"].AsInt;
		isSelfSignUp = _phpInfo["matchinfo"]["userstatus"];
		currentFightstatus = _phpInfo["matchinfo"]["status"];
		match_id = _phpInfo["matchinfo"]["id"];
		userInfo = _phpInfo["userlist"] as JSONArray;
		rewardInfo = _phpInfo["matchinfo"]["rewarddata"];
		
		// The times are read as int and widened to long before conversion.
		long startTime = _phpInfo["matchinfo"]["applytime"].AsInt;
		long endTime = _phpInfo["matchinfo"]["endtime"].AsInt;
		SetActivityStartEndTime(startTime, endTime);
	}
	
	private void SetCrownPostion (int rankIndex, string headPicName)
	{
		//头像缩放 ~ 冠亚季
		if (rankIndex == 0)
		{
			// The champion picture is scaled to 0.85 and the other two to 0.65.
			Viewer.ChampionPic[rankIndex].transform.localScale = Vector3.one * 0.85f;
		}
		else
		{
			Viewer.ChampionPic[rankIndex].transform.localScale = Vector3.one * 0.65F;
		}
		
		//头像扣
		if (rankIndex == 0)
		{
			// Mark offsets are set per picture name, in separate tables for the champion and the
			// other ranks; a name not listed leaves the mark where it was.
			switch (headPicName)
			{
				case "quan_nv3":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(50, 155, 0);
					break;
				}
				case "quan_nv1":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(66, 182, 0);
					break;
				}
				case "quan_nv2":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(68, 177, 0);
					break;
				}
				case "quan_nan3":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(-8, 177, 0);
					break;
				}
				case "quan_nan2":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(38, 98, 0);
					break;
				}
				case "quan_nan1":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(-11, 124, 0);
					break;
				}
				case "025":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(-38, 97, 0);
					break;
				}
				case "025s":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(-9, 79, 0);
					break;
				}
				case "175":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(13, 104, 0);
					break;
				}
				case "176":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(-43, 158, 0);
					break;
				}
			}
		}
		else
		{
			switch (headPicName)
			{
				case "quan_nv3":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(45, 152, 0);
					break;
				}
				case "quan_nv1":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(47, 175, 0);
					break;
				}
				case "quan_nv2":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(55, 177, 0);
					break;
				}
				case "quan_nan3":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(-15, 112, 0);
					break;
				}
				case "quan_nan2":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(38, 98, 0);
					break;
				}
				case "quan_nan1":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(-11, 124, 0);
					break;
				}
				case "025":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(-37, 99, 0);
					break;
				}
				case "025s":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(-13, 73, 0);
					break;
				}
				case "175":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(9, 104, 0);
					break;
				}
				case "176":
				{
					Viewer.MarkT[rankIndex].transform.localPosition = new Vector3(-51, 155, 0);
					break;
				}
			}
		}
	}
}
