/*
 * Drives the camp battle screen. It asks the server for the battle state with request 41-1, then
 * fills the camp scores, personal stats, fight log and top-three lists from the reply. After that,
 * the Socket_41_1 push keeps them current and in turn asks for request 41-4 to refresh the
 * player's own data. Replies arrive as EventCenter events named after the request, so init
 * registers them before the first request and Destroy removes the same five. The cached JSON in
 * m_ContentData, m_campData and m_FightInfo is shared by the push handler, the joiner popup and
 * the fight log tabs, and a one-second timer counts the activity down and leaves the screen at
 * zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using SimpleJSON;

public class M_CampBattle : ModelBase
{
	public V_CampBattle Viewer;
	public C_CampBattle Controler;
	
	/// <summary>
	/// Content of the 41-1 reply; only its campinfo is later swapped by Socket_41_1, so the reward
	/// list always comes from the 41-1 reply.
	/// </summary>
	private JSONNode m_ContentData;
	/// <summary>
	/// Fight log holding "all" and "private" arrays; replaced on each push, and its "private" part
	/// is refreshed by Php_41_4.
	/// </summary>
	private JSONNode m_FightInfo;
	/// <summary>
	/// Camp data from the previous update, kept so Socket_41_1 can pop only the labels whose values
	/// changed.
	/// </summary>
	private JSONNode m_campData;
	
	/// <summary>
	/// Result code of the last 41-2 reply; 4102 and 1010 are shown as tips instead of updating the
	/// screen.
	/// </summary>
	private int requestCode_Php_41_2 = 0;
	/// <summary>
	/// Seconds left in the activity, decremented once per tick by activityFinishRemainTime.
	/// </summary>
	private int remainTime = 0;
	/// <summary>
	/// Selected fight log tab; it also decides which name colors splitFightInfoAndShow uses.
	/// </summary>
	private BtnStateType currentFightInfo = BtnStateType.AllState_Pressed;
	/// <summary>
	/// Camp whose joiner popup was opened last, reused to rebuild that popup on pushes.
	/// </summary>
	private CampType currentCampType;
	/// <summary>
	/// Rows created for the joiner popup, kept so they can be destroyed before the next rebuild.
	/// </summary>
	private List<GameObject> winRankList = new List<GameObject>();
	/// <summary>
	/// Controllers of the reward intro rows, destroyed when that popup closes.
	/// </summary>
	private ArrayList rewardList = new ArrayList();
	/// <summary>
	/// Label pop effect: grow to 1.6 times over 0.2 seconds, then shrink back over the same time.
	/// </summary>
	private float TweenScale_Duration = 0.2f;
	private float TweenScale_Scale = 1.6f;
	private string userColor;
	private string otherColor;
	/// <summary>
	/// NGUI color codes matching the two Color fields below: 00FF5A is (0, 255, 90) and 01C3FB is
	/// (1, 195, 251).
	/// </summary>
	private string spriteColor = "00FF5A";
	private string rocketColor = "01C3FB";
	private Color sprite_nickNameColor = new Color(0f, 1f, 90f / 255f);
	private Color rocket_nickNameColor = new Color(1f / 255f, 195f / 255f, 251f / 255f);
	/// <summary>
	/// True while the joiner popup is open, so each push rebuilds its list.
	/// </summary>
	private bool isOpeningJoiner = false;
	/// <summary>
	/// Whether the player watches their own fights; saved in _root.Config and sent as "show" in
	/// request 41-4.
	/// </summary>
	private bool isActived_LookFight = false;
	/// <summary>
	/// Combined pixel width shared by the red and blue score bars.
	/// </summary>
	private const int JiFenPicWidth = 163;
	
	public void init()
	{
		Viewer.Return.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
		Viewer.RewardIntroCloseBtn.onClick.Add(new EventDelegate(this, "on_CloseRewardIntroBtn_click", new EventData(this, null)));
		Viewer.JoinerCloseBtn.onClick.Add(new EventDelegate(this, "on_CloseJoinerShow", new EventData(this, null)));
		Viewer.RewardIntroBtn.onClick.Add(new EventDelegate(this, "on_RewardIntroBtn_click", new EventData(this, null)));
		Viewer.AttackAddBtn.onClick.Add(new EventDelegate(this, "on_AttackAddBtn_click", new EventData(this, null)));
		
		Viewer.SpriteJoinerBtn.onClick.Add(new EventDelegate(this, "on_JoinerBattle_click", new EventData(this, null, CampType.SpriteUnion)));
		Viewer.RocketJoinerBtn.onClick.Add(new EventDelegate(this, "on_JoinerBattle_click", new EventData(this, null, CampType.RocketTeam)));
		Viewer.AllBattleStateBtn.onClick.Add(new EventDelegate(this, "on_AllBattleState_click", new EventData(this, null, BtnStateType.AllState_Pressed)));
		Viewer.PersonalBattleStateBtn.onClick.Add(new EventDelegate(this, "on_PersonalBattleState_click", new EventData(this, null, BtnStateType.PersonalState_Pressed)));
		Viewer.ChatBtn.onClick.Add(new EventDelegate(this, "on_ChatBtn_click", new EventData(this, null)));
		Viewer.EnActiveBtn.onClick.Add(new EventDelegate(this, "on_EnActiveBtn_click", new EventData(this, null)));
		Viewer.UnActiveBtn.onClick.Add(new EventDelegate(this, "on_UnActiveBtn_click", new EventData(this, null)));
		
		// Each event name matches a public handler method of the same name below.
		EventCenter.instance().asyn_add(this, "Php_41_1");
		EventCenter.instance().asyn_add(this, "Php_41_2");
		EventCenter.instance().asyn_add(this, "Php_41_3");
		EventCenter.instance().asyn_add(this, "Socket_41_1");
		EventCenter.instance().asyn_add(this, "Php_41_4");
		
		// The first request goes out only after all five handlers are registered, so its reply has
		// a listener.
		send_to_Php_41_1();
	}

	/// <summary>
	/// Unregisters the same five events that init adds.
	/// </summary>
	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_41_1");
		EventCenter.instance().remove(this, "Php_41_2");
		EventCenter.instance().remove(this, "Php_41_3");
		EventCenter.instance().remove(this, "Socket_41_1");
		EventCenter.instance().remove(this, "Php_41_4");
	}

	/// <summary>
	/// Requests the full screen state; the reply is handled by Php_41_1.
	/// </summary>
	private void send_to_Php_41_1()
	{
		JSONNode jsonClass = new JSONClass();
		jsonClass["code"] = "41-1";
		jsonClass["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(jsonClass, true);
	}
	
	/// <summary>
	/// Buys the next attack bonus; the reply is handled by Php_41_2.
	/// </summary>
	private void send_to_Php_41_2()
	{
		JSONNode jsonClass = new JSONClass();
		jsonClass["code"] = "41-2";
		jsonClass["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(jsonClass, true);
	}

	/// <summary>
	/// Sent only from the close confirmation; the reply in Php_41_3 leaves the screen.
	/// </summary>
	private void send_to_Php_41_3()
	{
		JSONNode jsonClass = new JSONClass();
		jsonClass["code"] = "41-3";
		jsonClass["data"] = string.Empty;
		_root.NetProxyInc.send_to_socket_php(jsonClass, true);	
	}
	
	/// <summary>
	/// Asks for the player's own data; "show" carries the watch choice as "1" or "0".
	/// </summary>
	private void send_to_Php_41_4()
	{
		JSONNode jsonClass = new JSONClass();
		jsonClass["code"] = "41-4";
		jsonClass["data"]["show"] = isActived_LookFight == true? "1" : "0";
		_root.NetProxyInc.send_to_socket_php(jsonClass, true);
	}

	public void Php_41_1(EventData e)
	{
		// Restores the saved watch choice; a false or missing entry leaves it off.
		if (_root.Config["isActived_LookFight"].AsBool)
		{
			isActived_LookFight = _root.Config["isActived_LookFight"].AsBool;
		}else{
			isActived_LookFight = false;
		}
		var content = (e.Data as JSONNode)["content"];
		// m_ContentData is set before setViewInfo_PersonalInfo, so the first draw compares the
		// content with itself and plays no pops.
		m_ContentData = content;
		JSONNode campData = content["campinfo"];
		m_campData = campData;
		JSONNode fightInfo = content["fightlog"];
		m_FightInfo = fightInfo;
		remainTime = content["remaintime"].AsInt;
		
		setUserInfo();
		// The countdown is restarted on every 41-1 reply, cancelling any earlier timer first.
		setFinishTime();
		setViewInfo_UnionScore(campData);
		setViewInfo_PersonalInfo(content);
		// The first draw shows the all tab, matching the starting value of currentFightInfo.
		setViewInfo_FightInfo(fightInfo, BtnStateType.AllState_Pressed);
		setViewInfo_ContinueWin(campData);
		setIsActivedLookFight(isActived_LookFight);
	}

	public void Php_41_2(EventData e)
	{
		var datas = e.Data as JSONNode;
		requestCode_Php_41_2 = datas["code"].AsInt;
		
		// Codes 4102 and 1010 only show the matching localized tip; labels and purse stay
		// unchanged.
		if (requestCode_Php_41_2 == 4102)
		{
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(4102));
			return;
		}
		if (requestCode_Php_41_2 == 1010)
		{
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(1010));
			return;
		}
		// On success the reply carries the new purse, the next bonus cost and the current bonus
		// percent.
		var data = datas["content"];
		var purse = data["purse"];
		string nextCost = data["buffcost"].Value;
		string currentAdd = data["buffpercent"].Value;
		
		Viewer.CurrentCost.text = nextCost;
		Viewer.AttackAdd.text = currentAdd + "%";

		_root.RefreshPurse(purse);
		// setUserInfo rereads _root.UserInfo after the purse refresh.
		setUserInfo();
	}
	
	public void Php_41_3(EventData e)
	{
		// Removes this controller and opens the activity screen from its MVC config entry.
		_root.MVCManagerInc.del_control("C_CampBattle");
		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);
	}
	
	public void Php_41_4(EventData e)
	{
		JSONNode content = (e.Data as JSONNode) ["content"];
		// Counts of the three battle arrays; all must be non-empty before a battle replay can
		// start.
		int reporter = content ["reporter"].Count;
		int fightdata = content ["fightdata"].Count;
		int strengthdata = content ["strengthdata"].Count;
		
		setViewInfo_PersonalInfo(content);
		// Only the private log comes from this reply; the all log stays the one from the last
		// push.
		m_FightInfo["private"] = content["fightlog"]["private"];
		setViewInfo_FightInfo(m_FightInfo, currentFightInfo);
		
		// Saves the watch choice so the next 41-1 reply restores it.
		_root.Config["isActived_LookFight"].AsBool = isActived_LookFight;
		// Example: reporter, fightdata and strengthdata with one entry each and watching on start
		// the battle; any empty array, or watching off, only refreshes the screen.
		if(reporter > 0 && fightdata > 0 && strengthdata > 0 && isActived_LookFight){
			send_to_BattleProxy(e);
		}
	}
	
	/// <summary>
	/// Registers a C_BattleProxy controller under that name when none is found, then hands it the
	/// whole 41-4 event to parse.
	/// </summary>
	private void send_to_BattleProxy(EventData e)
	{		
		if (_root.MVCManagerInc.get_model ("C_BattleProxy") == null)
		{
			C_BattleProxy battleProxyer = new C_BattleProxy ();
			
			_root.MVCManagerInc.add_control("C_BattleProxy", battleProxyer);
		}
		
		_root.MVCManagerInc.send ("C_BattleProxy", "analyBattleData_Php_41_4", e);
	}

	public void Socket_41_1(EventData e)
	{
		// The push carries both camps' new totals, rank lists and fight log under
		// content.campinfo.
		var content = (e.Data as JSONNode) ["content"];
		var fightInfo = content ["campinfo"] ["fightlog"];
		m_FightInfo = fightInfo;
		JSONNode newCampData = content ["campinfo"] ["campinfo"];
		
		JSONNode modulesInfo = _root.RedModeulesInfo;
		// The chat red dot follows the shared module counter; a missing entry leaves the dot as it
		// is.
		if(modulesInfo["chat"] != null){
			bool chat = modulesInfo["chat"].AsInt > 0;
			Viewer.ChatRed.gameObject.SetActive(chat);
		}

		// Old values come from m_campData, which is why it is replaced only at the end of this
		// method.
		playTweenWithChange_ScoreAndFight(newCampData["camp1"], m_campData["camp1"], Viewer.SpriteScore, Viewer.SpriteFightScore);
		playTweenWithChange_ScoreAndFight(newCampData["camp2"], m_campData["camp2"], Viewer.RocketScore, Viewer.RocketFightScore);
		int spriteScore = newCampData["camp1"]["totalscore"].AsInt;
		int rocketScore = newCampData["camp2"]["totalscore"].AsInt;
		setView_RedBlueItem(spriteScore, rocketScore);

		// Lets the joiner popup and later clicks read the new rank lists.
		m_ContentData ["campinfo"] = newCampData;
		
		// An open joiner popup is rebuilt for the same camp so it shows the new data.
		if (isOpeningJoiner) {
			on_JoinerBattle_click(new EventData(this, null, currentCampType));
		}
		
		setViewInfo_ContinueWin (newCampData);
		// Personal stats are not in the push, so 41-4 is requested; its reply also redraws the
		// fight log.
		send_to_Php_41_4 ();
		m_campData = newCampData;
	}
	
	/// <summary>
	/// Writes and pops a label only when its value differs as text from the previous update;
	/// unchanged labels keep their text.
	/// </summary>
	private void playTweenWithChange_ScoreAndFight(JSONNode updataCampData, JSONNode oldCampData, UILabel scoreUI, UILabel fightScoreUI)
	{
		string score = string.Empty;
		string totalStrength = string.Empty;
		
		score = updataCampData["totalscore"].Value;
		totalStrength = updataCampData["totalstrength"].Value;
		
		if (!score.Equals(oldCampData["totalscore"].Value))
		{
			scoreUI.text = score;
			StartCoroutine(startTweenScale(scoreUI.gameObject, TweenScale_Duration, TweenScale_Scale));
		}
		
		if (!totalStrength.Equals(oldCampData["totalstrength"].Value))
		{
			fightScoreUI.text = totalStrength;
			StartCoroutine(startTweenScale(fightScoreUI.gameObject, TweenScale_Duration, TweenScale_Scale));
		}
	}
	
	/// <summary>
	/// Compares against m_ContentData; Php_41_4 does not write these fields back, so later updates
	/// compare with the values of the 41-1 reply.
	/// </summary>
	private void playTweenWithChange_PersonalInfo(JSONNode updataCampData, JSONNode oldCampData)
	{
		string highsuccesscount = updataCampData["highsuccesscount"];
		string successcount = updataCampData["successcount"];
		string score = updataCampData["score"];
		string gaveGeste = updataCampData["totalgeste"];
		
		if (!highsuccesscount.Equals(oldCampData["highsuccesscount"].Value))
		{
			StartCoroutine(startTweenScale(Viewer.HighestContinueWin.gameObject, TweenScale_Duration, TweenScale_Scale));
		}
		if (!successcount.Equals(oldCampData["successcount"].Value))
		{
			StartCoroutine(startTweenScale(Viewer.CurrentContinueWin.gameObject, TweenScale_Duration, TweenScale_Scale));
		}
		if (!score.Equals(oldCampData["score"].Value))
		{
			StartCoroutine(startTweenScale(Viewer.UserScore.gameObject, TweenScale_Duration, TweenScale_Scale));
		}
		if (!gaveGeste.Equals(oldCampData["totalgeste"].Value))
		{
			StartCoroutine(startTweenScale(Viewer.HasGetRep.gameObject, TweenScale_Duration, TweenScale_Scale));
		}
	}
	
	/// <summary>
	/// Copies copper, gold and strength from the shared user info into the header labels.
	/// </summary>
	public void setUserInfo()
	{
		var userInfo = _root.UserInfo;
		Viewer.Copper.text = userInfo["copper"];
		Viewer.Gold.text = userInfo["gold"];
		Viewer.FightScore.text = userInfo["strength"];
	}
	
	private void setFinishTime()
	{
		CancelInvoke("activityFinishRemainTime");
		// Ticks at once, then every second.
		InvokeRepeating("activityFinishRemainTime", 0, 1);
	}
	
	/// <summary>
	/// Each tick decrements before drawing. With remainTime 3, the first three ticks show 2, 1 and
	/// 0, and the fourth tick leaves the screen; a reply with 0 leaves on the first tick.
	/// </summary>
	private void activityFinishRemainTime()
	{		
		if(remainTime > 0)
		{
			remainTime--;			
			Viewer.ActivityFinishTime.text = StringUtil.getFormatTime(remainTime);
		}
		else
		{
			CancelInvoke("activityFinishRemainTime");
       		Viewer.ActivityFinishTime.text = "00:00:00";
			returnActivityAndTip();
       	}
	}

	/// <summary>
	/// Ends the screen when the activity time runs out: opens the activity and game menu
	/// controllers and shows tip 10809.
	/// </summary>
	private void returnActivityAndTip()
	{
		_root.MVCManagerInc.del_control("C_CampBattle");
		_root.MVCManagerInc.add_control("C_Activity", new C_Activity());
		_root.MVCManagerInc.add_control("C_GameMenu", new C_GameMenu());
		SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10809));
	}
	
	/// <summary>
	/// Camp 1 feeds the sprite labels and camp 2 the rocket labels; scores are read as ints so the
	/// bar can be sized from them.
	/// </summary>
	private void setViewInfo_UnionScore(JSONNode campData)
	{
		int spriteScore = campData["camp1"]["totalscore"].AsInt;
		string spriteFightScore = campData["camp1"]["totalstrength"].Value;
		int rocketScore = campData["camp2"]["totalscore"].AsInt;
		string rocketFightScore = campData["camp2"]["totalstrength"].Value;
		
		Viewer.SpriteScore.text = spriteScore.ToString();
		Viewer.SpriteFightScore.text = spriteFightScore;
		Viewer.RocketScore.text = rocketScore.ToString();
		Viewer.RocketFightScore.text = rocketFightScore;
		
		setView_RedBlueItem(spriteScore, rocketScore);
	}
	
	/// <summary>
	/// Splits the bar by score share. Scores 30 and 10 give 0.75 and 0.25, so the widths are 122
	/// and 41 (rounded from 122.25 and 40.75), and the marker moves to 122.25 - 81.5 = 40.75. With
	/// both scores 0 nothing changes, which avoids dividing by zero.
	/// </summary>
	public void setView_RedBlueItem(int spriteScore, int rocketScore)
	{
		int totalScore = spriteScore + rocketScore;
		float spritePercent = 0;
		float rocketPercent = 0;
		
		if(totalScore != 0)
		{
			spritePercent = (float)spriteScore / (float)totalScore;
			rocketPercent = (float)rocketScore / (float)totalScore;
			
			float spriteWidth = JiFenPicWidth * spritePercent;
			Viewer.RedPic.width = (int)Math.Round(spriteWidth);
			Viewer.BluePic.width = (int)Math.Round(JiFenPicWidth * rocketPercent);
			
			// The fire marker sits where the two colors meet, measured from the middle of the bar.
			Viewer.FireView.transform.localPosition = new Vector3(spriteWidth - (JiFenPicWidth *  0.5f), 0, 0);
		}
	}
		
	/// <summary>
	/// AllState_Pressed selects the "all" array and any other value the "private" array.
	/// </summary>
	private void setViewInfo_FightInfo(JSONNode fightData, BtnStateType fightStateType)
	{
		JSONNode splitJsonArray = null;
		
		if(fightStateType == BtnStateType.AllState_Pressed)
		{
			splitJsonArray = fightData["all"];
		}
		else
		{
			splitJsonArray = fightData["private"];
		}
		splitFightInfoAndShow(splitJsonArray);
	}
	
	/// <summary>
	/// Rebuilds the log label from entries shaped
	/// userName|tunder|result|lightning|wholeStrength|strength; a null array leaves the label
	/// untouched.
	/// </summary>
	private void splitFightInfoAndShow(JSONNode fightInfo)
	{
		if (fightInfo != null)
		{
			// The scroll reset is started first but runs after its yield, once the new text is
			// set.
			StartCoroutine("resetView_FightInfoPosition");
			
			Viewer.StateContent.text = string.Empty;
			StringBuilder showAllFightInfo = new StringBuilder();
			string[] splitResult;
			int result = 0;
			string tunder;
			string lightning;
			string showSentence = null;
			string userName, otherName, wholeStrength, strength;
			string leftColor, rightColor;

			// On the personal tab the player's camp color is on the left; on the all tab sprite
			// green is always left and rocket blue right.
			if (currentFightInfo == BtnStateType.PersonalState_Pressed) {
				leftColor = userColor;
				rightColor = otherColor;
			} else {
				leftColor = spriteColor;
				rightColor = rocketColor;
			}
			
			for (int i = 0; i < fightInfo.Count; i++)
			{
				splitResult = fightInfo[i].Value.Split('|');
				userName = splitResult[0];
				tunder = splitResult[1];
				// Convert.ToInt32 throws on a non-numeric result field.
				result = System.Convert.ToInt32(splitResult[2]);
				lightning = splitResult[3];
				wholeStrength = splitResult[4];
				strength = splitResult[5];
				
				// Result 0 uses template 10802 with a fixed orange; results 1 and 2 use 10803 and
				// 10804 with both side colors and both names.
				if (result == 0)
        		{
					showSentence = string.Format(_root.getLanguageByCode(10802), userName, "FF9501", tunder, wholeStrength, strength) + '\n';
        		} 
				else if (result == 1)
				{
					showSentence = string.Format(_root.getLanguageByCode(10803), userName, leftColor, tunder, rightColor, lightning, tunder, wholeStrength, strength) + '\n';
				}
				else if (result == 2)
				{
					showSentence = string.Format(_root.getLanguageByCode(10804), userName, leftColor, tunder, rightColor, lightning, tunder, wholeStrength, strength) + '\n';
				}
				showAllFightInfo.Append(showSentence);
				Viewer.StateContent.spacingY = 10;
				Viewer.StateContent.text = showAllFightInfo.ToString();
        	}
		}
	}
	
	/// <summary>
	/// Writes one line per rank entry into the top-three labels; an empty list leaves the earlier
	/// text in place.
	/// </summary>
	private void setViewInfo_ContinueWin(JSONNode campData)
	{
		JSONNode spriteRankList = campData["camp1"]["ranklist"];
		JSONNode rocketRankList = campData["camp2"]["ranklist"];
		string spriteName, spriteScore;
		string rocketName, rocketScore;
		
		if (spriteRankList.Count != 0) {
			for (int i = 0; i < spriteRankList.Count; i++)
			{
				spriteName = spriteRankList[i]["nickname"].Value;
				spriteScore = spriteRankList[i]["highsuccesscount"].Value;
				// NGUI color codes: rank in gold, name in the camp color, win count in yellow; [-]
				// closes each color.
				Viewer.SpriteTop3[i].text = "[F3CC05]No." + (i + 1) + "[-] [00FF5A]" + spriteName
					+ "[-] [FFFF00]" + spriteScore + "[-] " + _root.getLanguageByCode(10801);
			}
		}

		if (rocketRankList.Count != 0) {
			for (int i = 0; i < rocketRankList.Count; i++)
			{
				rocketName = rocketRankList[i]["nickname"].Value;
				rocketScore = rocketRankList[i]["highsuccesscount"].Value;
				Viewer.RocketTop3[i].text = "[F3CC05]No." + (i + 1) + "[-] [01C3FB]" + rocketName
					+ "[-] [FFFF00]" + rocketScore + "[-] " + _root.getLanguageByCode(10801);
			}
		}
	}

	/// <summary>
	/// Rebuilds the joiner popup: old rows are destroyed, then one row per highlist entry shows
	/// nickname, level and strength in the camp's color.
	/// </summary>
	private void setWinRankList(JSONNode campData, Color nickColor)
	{
		destroyWinRankList();
				
		JSONNode highList = null;
		highList = campData["highlist"];
		
		for (int i = 0; i < highList.Count; i++)
		{
			var campBattleWinList = Instantiate (Viewer.CampBattleWinList) as Transform;
			campBattleWinList.parent = Viewer.JoinerGrid.transform;
			campBattleWinList.localPosition = Vector3.zero;
			campBattleWinList.localScale = Vector3.one;
			winRankList.Add(campBattleWinList.gameObject);
			
			JSONNode singleInfo = highList [i];
			string name = singleInfo ["nickname"].Value;
			string lv = singleInfo ["level"].Value;
			string rank = singleInfo ["strength"].Value;
			
			var campBattleWin = campBattleWinList.GetComponent<CampBattleWinItem>();
			campBattleWin.setInfo(name, lv, rank, nickColor);
		}
		
		// Layout is reset in a coroutine after the new rows are parented.
		StartCoroutine("resetView_JoinerPosition");
	}

	/// <summary>
	/// Yields once before laying out, so the grid and scroll view see the rows instantiated in this
	/// frame.
	/// </summary>
	IEnumerator resetView_JoinerPosition()
	{
		yield return new WaitForSeconds(0);
		Viewer.JoinerGrid.Reposition();
		Viewer.JoinerScrollView.ResetPosition();
	}
	
	IEnumerator resetView_FightInfoPosition()
	{
		yield return new WaitForSeconds(0);
		Viewer.FightInfoScrollView.ResetPosition();
	}

	/// <summary>
	/// Destroys each tracked row and empties the list so the next rebuild starts clean.
	/// </summary>
	private void destroyWinRankList()
	{
		for (int j = 0; j < winRankList.Count; j++) {
			Destroy(winRankList[j]);
		}
		winRankList.Clear ();		
	}
	
	/// <summary>
	/// Used by both the 41-1 and 41-4 replies. campid 1 means the sprite camp and any other value
	/// the rocket camp, which also sets the colors for the personal log tab.
	/// </summary>
	private void setViewInfo_PersonalInfo(JSONNode contentData)
	{
		var campId = contentData["campid"].AsInt;
		var score = contentData["score"].Value;
		var highsuccesscount = contentData["highsuccesscount"].Value;
		var successcount = contentData["successcount"].Value;
		var totalgeste = contentData["totalgeste"].Value;
		var currentAdd = contentData["buffpercent"].Value;
		var nextCost = contentData["buffcost"].Value;
		
		if (campId == 1) {
			Viewer.UserCamp.text = _root.getLanguageByCode (10806); 
			userColor = spriteColor;
			otherColor = rocketColor;
		} else {
			Viewer.UserCamp.text = _root.getLanguageByCode (10807);
			userColor = rocketColor;
			otherColor = spriteColor;
		}
		// Pops are decided from the data before the labels are overwritten.
		this.playTweenWithChange_PersonalInfo(contentData, m_ContentData);
		Viewer.UserScore.text = score;
		Viewer.HighestContinueWin.text = highsuccesscount;
		Viewer.CurrentContinueWin.text = successcount;
		Viewer.HasGetRep.text = totalgeste;
		Viewer.AttackAdd.text = currentAdd + "%";
		Viewer.CurrentCost.text = nextCost;
	}
	
	private enum BtnStateType
	{
		AllState_Pressed = 1,
		PersonalState_Pressed = 2,
	}
	
	private enum CampType
	{
		SpriteUnion = 1,
		RocketTeam = 2,
	}

	/// <summary>
	/// Any value other than the two enum members leaves both buttons unchanged.
	/// </summary>
	private void changeBtnSelectState(BtnStateType stateType)
	{	
		switch (stateType)
		{
		case BtnStateType.AllState_Pressed:
			setSelectedBtn(Viewer.AllBattleStateBtn_Btn, Viewer.PersonalBattleStateBtn_Btn);
			break;
		case BtnStateType.PersonalState_Pressed:
			setSelectedBtn(Viewer.PersonalBattleStateBtn_Btn, Viewer.AllBattleStateBtn_Btn);
			break;
		default:
			break;
		}
	}
	
	private void setSelectedBtn(UIButton pressedBtn, UIButton unPressedBtn)
	{
		pressedBtn.normalSprite = "ban_028";
		unPressedBtn.normalSprite = "ban_027";
	}
	
	/// <summary>
	/// Each row gets its own controller, registered under the same name and kept in rewardList for
	/// destroyRewardList.
	/// </summary>
	private void setRewardItem(JSONArray jsonArray)
	{
		for (int i = 0; i < jsonArray.Count; i++)
		{
			JSONNode rewardInfo = jsonArray[i];
			var campBattleRewardItem = Instantiate(Viewer.CampRewardItem) as Transform;
			campBattleRewardItem.parent = Viewer.RewardGrid.transform;
			campBattleRewardItem.localPosition = Vector3.zero;
			campBattleRewardItem.localScale = Vector3.one;
			C_CampBattleRewardItem c = new C_CampBattleRewardItem();
			_root.MVCManagerInc.add_control("C_CampBattleRewardItem", c);
			c.Build(campBattleRewardItem.gameObject, transform);
			c.Modeler.setInfo(rewardInfo);
			rewardList.Add(c);
		}
		
		Viewer.RewardScrollView.ResetPosition();
		Viewer.RewardGrid.Reposition();
	}
	
	/// <summary>
	/// Calls Destroy on each row controller, then empties the list for the next opening.
	/// </summary>
	private void destroyRewardList()
	{
		if (rewardList != null) {
			for (int i = 0; i < rewardList.Count; i++)
			{		
				C_CampBattleRewardItem c = rewardList[i] as C_CampBattleRewardItem;
				c.Destroy();
			}
			rewardList.Clear();
		}
	}
	
	/// <summary>
	/// Scales the object up, waits the tween duration, then scales it back to 1.
	/// </summary>
	IEnumerator startTweenScale(GameObject gameObject, float duration, float scale){
		TweenScale.Begin(gameObject, duration, new Vector3(scale, scale, scale));
		yield return new WaitForSeconds(duration);
		TweenScale.Begin(gameObject, duration, Vector3.one);
	}
	
	/// <summary>
	/// With watching on, only the button that turns it off is shown, and the other way round.
	/// </summary>
	public void setIsActivedLookFight(bool active){
		Viewer.UnActiveBtn.gameObject.SetActive(active);
		Viewer.EnActiveBtn.gameObject.SetActive(!active);
	}
	
	/******************************onClick**********************************/
	public void on_CloseBtn_click()
	{
		// Close opens a confirm panel under the NGUI root; only its confirm sends request 41-3.
		Transform tipsPanel = Instantiate(Viewer.TipsPanel) as Transform;
		tipsPanel.parent = SceneConfig.instance().NGUIRoot;
		tipsPanel.localScale = new Vector3(1, 1, 1);
		tipsPanel.localPosition = new Vector3(0, 0, 0);
		TipPanel tipPanel = tipsPanel.GetComponent<TipPanel>();
		tipPanel.confirm = send_to_Php_41_3;
		tipPanel.init(_root.getLanguageByCode(10059), _root.getLanguageByCode(10808));
	}
	
	public void on_RewardIntroBtn_click()
	{
		Viewer.RewardIntroView.gameObject.SetActive(true);
		// Reward rows come from the rewardlist of the 41-1 reply.
		setRewardItem(m_ContentData["rewardlist"] as JSONArray);
	}

	public void on_CloseRewardIntroBtn_click()
	{
		destroyRewardList();
		Viewer.RewardIntroView.gameObject.SetActive(false);
	}

	public void on_CloseJoinerShow()
	{	
		// Clearing the flag stops pushes from rebuilding the closed popup.
		isOpeningJoiner = false;
		destroyWinRankList();
		Viewer.JoinerBattleView.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The camp arrives boxed in e.Data. SpriteUnion reads camp1 and any other value reads camp2,
	/// both from the latest campinfo.
	/// </summary>
	public void on_JoinerBattle_click(EventData e)
	{
		isOpeningJoiner = true;
		var campType = (CampType)e.Data;
		JSONNode campData;
		Color nameColor;
		if(campType == CampType.SpriteUnion){
			campData = m_ContentData["campinfo"]["camp1"];
			nameColor = sprite_nickNameColor;
		}else{
			campData = m_ContentData["campinfo"]["camp2"];
			nameColor = rocket_nickNameColor;
		}
		currentCampType = campType;
		Viewer.JoinerBattleView.gameObject.SetActive(true);	
		setWinRankList(campData, nameColor);
	}
	
	public void on_AllBattleState_click(EventData e)
	{
		BtnStateType stateType = (BtnStateType)e.Data;
		// The tab is stored before drawing so splitFightInfoAndShow picks the matching colors.
		currentFightInfo = stateType;
		changeBtnSelectState(stateType);
		setViewInfo_FightInfo(m_FightInfo, stateType);
	}
	
	public void on_PersonalBattleState_click(EventData e)
	{
		BtnStateType stateType = (BtnStateType)e.Data;
		currentFightInfo = stateType;
		changeBtnSelectState(stateType);
		setViewInfo_FightInfo(m_FightInfo, stateType);
	}
	
	/// <summary>
	/// Re-highlights the button and rebuilds the joiner popup for the camp opened last.
	/// </summary>
	public void on_LessThan60Btn_click(EventData e)
	{
		BtnStateType stateType = (BtnStateType)e.Data;
		changeBtnSelectState(stateType);
		on_JoinerBattle_click(new EventData(this, null, currentCampType));
	}
	
	public void on_MoreThan60Btn_click(EventData e)
	{
		BtnStateType stateType = (BtnStateType)e.Data;
		changeBtnSelectState(stateType);
		on_JoinerBattle_click(new EventData(this, null, currentCampType));
	}
	
	public void on_AttackAddBtn_click(EventData e){
		send_to_Php_41_2 ();
	}

	public void on_ChatBtn_click()
	{
		// When the chat module flag is false, only tip 10071 is shown.
		if (!_root.Modules["chat"].AsBool) {
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10071));
			return;
		}
		
		C_Chat c_Chat = new C_Chat();
		_root.MVCManagerInc.add_control("C_Chat", c_Chat);	
		Viewer.ChatRed.gameObject.SetActive(false);
		// Clearing the shared counter keeps the next push from showing the red dot again.
		_root.RedModeulesInfo["chat"].AsInt = 0;
	}
	
	/// <summary>
	/// Only the local flag and buttons change here; the server learns the choice with the next 41-4
	/// request, and Php_41_4 saves it to the config.
	/// </summary>
	public void on_EnActiveBtn_click()
	{
		isActived_LookFight = true;
		setIsActivedLookFight(isActived_LookFight);
	}

	public void on_UnActiveBtn_click()
	{
		isActived_LookFight = false;
		setIsActivedLookFight(isActived_LookFight);
	}
}
