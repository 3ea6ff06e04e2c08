/*
 * Lists the player's guesses for one match. The caller supplies the user list, match info and
 * parent through SetUserInfo, and three mode values through SetType, then calls PrizesInfoRequest.
 * That sends 47-7 with the match id, and the Php_47_7 reply builds one item row per "guesslist"
 * entry, handing each row the same data. Closing tells the parent screen to restore its top bar
 * and removes this controller.
 */
using UnityEngine;
using SimpleJSON;

public class M_CrossServerFightPrizes : ModelBase
{
    public V_CrossServerFightPrizes Viewer;
    public C_CrossServerFightPrizes Controler;
	
	private JSONArray userInfo;		//从父亲拿到的数组信息
	private JSONNode matchinfo;		//从父亲拿到的活动状态
	private int requestMark;		//请求界面信息
	private int currentTeamIndex;	///当前为第几场
	private int jumpPrepareOrOverMark;
	public ModelBase parentM;
	
    public M_CrossServerFightPrizes()
    {

    }
	
	public void init ()
	{
		//加入事件监听器
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
        
		//网络返回
		EventCenter.instance().asyn_add(this,"Php_47_7");
	}

	public void on_CloseBtn_click(EventData e)
	{
		// parentM is cast to M_CrossServerFightOver, so a parent of any other type cannot be
		// passed here; null skips the call.
		if (parentM != null)
		{
			((M_CrossServerFightOver)parentM).setTop();
		}
		_root.MVCManagerInc.del_control("C_CrossServerFightPrizes");
	}
	
	public void PrizesInfoRequest ()
	{
		JSONNode j = new JSONClass();
		j["code"] = "47-7";
		j["data"]["match_id"] = matchinfo["id"];
		_root.NetProxyInc.send_to_socket_php(j, true);	
	}
	
	public void Php_47_7(EventData e)
	{
		JSONNode o = e.Data as JSONNode;
        JSONNode response = o["content"];
		JSONArray prizes = response["guesslist"] as JSONArray;
		
		// An empty list shows the tip and builds no rows.
		if (prizes.Count < 1)
		{
			Viewer.tip.gameObject.SetActive(true);
			return;
		}
		
		Transform container = Viewer.rewardListGrid.transform;
		for (int i = 0; i < prizes.Count; i++)
		{
			// Each row is cloned from Viewer.rewarItem and placed under the grid with a reset
			// position and scale.
			Transform t = Instantiate(Viewer.rewarItem) as Transform;

			t.name = "item" + i;
			t.parent = container;
			t.localPosition = Vector3.zero;
			t.localScale = Vector3.one;
			C_CrossServerFightPrizesItem c = new C_CrossServerFightPrizesItem();
			c.Build(t.gameObject, this.transform);
			c.Modeler.setInfo(prizes[i], userInfo, matchinfo);
			
			// The keys "typevalue", "curClassIndex" and "jumpType" are the ones SetClickTypePage
			// reads back.
			JSONNode json = new JSONClass();
			json["typevalue"].AsInt = requestMark;
			json["curClassIndex"].AsInt = currentTeamIndex;
			json["jumpType"].AsInt = jumpPrepareOrOverMark;
			c.Modeler.SetClickTypePage(json);
		}

		// The grid is repositioned only after all rows are added, then the scroll view resets.
		Viewer.rewardListGrid.Reposition();
		Viewer.rewardScrollView.ResetPosition();
	}

	public void Destroy ()
	{
		EventCenter.instance().remove(this,"Php_47_7");
	}


	public void SetUserInfo (JSONArray _userInfo, JSONNode _matchinfo, ModelBase _parentM)
	{
		userInfo = _userInfo;
		matchinfo = _matchinfo;
		parentM = _parentM;
	}

	public void SetType (int _requestMark, int _currentTeamIndex, int _jumpPrepareOrOverMark)
	{
		requestMark = _requestMark;
		currentTeamIndex = _currentTeamIndex;
		jumpPrepareOrOverMark = _jumpPrepareOrOverMark;
	}
}
