/*
 * Runs the guild copy screen. init hooks up event listeners and buttons, fills the header labels
 * from cached user and guild data, reads the VIP purchase limits from the local sg_vip table, and
 * sends request 43-1. Php_43_1 then builds the copy list, newest entry first, behind a placeholder
 * for the next unopened copy, and slides the items in. otherData and copyLimitStr must both be set
 * before the buy-fight-times dialog opens and are used to price it; its confirm sends 43-13.
 * OnCopyPointOpen stores selectNode before sending 43-2, so Php_43_2 can pass that node on with
 * the content it receives.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

using SimpleJSON;

public class M_GuildCopy : ModelBase
{
	public C_GuildCopy Controler;
	
	public V_GuildCopy Viewer;
	
	private List<C_GuildCopyItem> itemList;
	
	/// <summary>
	/// Holds the teamcopy node from the latest reply (remaining and max fight and help counts,
	/// buyfightnums). It stays null until a reply arrives, and while null the buy dialog will not
	/// open.
	/// </summary>
	private JSONNode otherData;
	
	private JSONArray teamcopylist;
	
	/// <summary>
	/// Pipe-separated gangcopys value for the current VIP level. It stays empty when sg_vip has no
	/// matching row, which also keeps the buy dialog closed.
	/// </summary>
	private string copyLimitStr = string.Empty;
	
	private int currentVip;

	public GameObject guildBtnMenu;  // 公會菜單
	
	/// <summary>
	/// Copy entry chosen in OnCopyPointOpen and passed to the copy point view once 43-2 content
	/// arrives. It is null if the id was not found in teamcopylist.
	/// </summary>
	private JSONNode selectNode;
	
	/// <summary>
	/// Number of list items filled so far. Php_43_1 sets it to 1 for the placeholder, initnodelist
	/// advances it, and palyAnimation animates that many items.
	/// </summary>
	private int itemNum;
	
	public M_GuildCopy(){}

    #region /********************* override *********************/
	public void init()
	{
		// 添加监听
		EventCenter.instance().asyn_add(this,"Php_43_1");
		EventCenter.instance().asyn_add(this,"Php_43_13");
		EventCenter.instance().asyn_add(this,"Php_43_2");
		
		Viewer.ReturnBtn.onClick.Add(new EventDelegate (this, "on_return_click",new EventData(this,null)));
		Viewer.AddFightTimesBtn.onClick.Add(new EventDelegate (this, "on_addtimes_click",new EventData(this,null)));
		
		itemList = new List<C_GuildCopyItem>();
		
		initData();
		
		sendCode();
		
		(_root.MVCManagerInc.get_model("C_GuildMain") as M_GuildMain).refrashGuildStatus(7);

        // 顯示公會菜單按鈕
		if (null == guildBtnMenu) {
			guildBtnMenu = GameObject.FindGameObjectWithTag("GuildBtnMenu");
		}
	}
    #endregion
	/// <summary>
	/// Removes the three listeners that init added and releases the GuildCopy texture.
	/// </summary>
	public void Destroy(){
		//清除监听
		EventCenter.instance().remove(this,"Php_43_1");
		EventCenter.instance().remove(this,"Php_43_13");
		EventCenter.instance().remove(this,"Php_43_2");
		SceneConfig.instance().ReleaseTexture("GuildCopy");
	}
	
    #region /********************* event(button) *********************/
    /// <summary>
    /// Opens the guild main control before removing this one.
    /// </summary>
    private void on_return_click(){
		_root.MVCManagerInc.add_control("C_GuildMain",null);
		_root.MVCManagerInc.del_control("C_GuildCopy");
	}
	
	private void on_addtimes_click(EventData e){
		// Both values must be present: otherData comes from a server reply and copyLimitStr from
		// the VIP table.
		if(null == otherData || copyLimitStr == string.Empty) return;
		Transform tips = Instantiate(Viewer.TipsPanel) as Transform;
		tips.parent = SceneConfig.instance().NGUIRoot;
		tips.localScale = new Vector3(1f,1,1);
		tips.localPosition = new Vector3(0,0,0);
		TipPanel tipPanelComponent = tips.GetComponent<TipPanel>();
		tipPanelComponent.confirm = on_Confirm_Click;
		int boughtCount = otherData["buyfightnums"].AsInt;
		// Fields are read as max purchases, base cost and per-purchase increment. With "5|20|10"
		// and 2 already bought, cost is 20 + 10*2 = 40 and 5 - 2 = 3 purchases remain.
		string[] limit = copyLimitStr.Split('|');
		int limitMax = System.Convert.ToInt32(limit[0]);
		int cost=System.Convert.ToInt32(limit[1])+System.Convert.ToInt32(limit[2])*boughtCount;
		tipPanelComponent.init(_root.getLanguageByCode(10059),string.Format(_root.getLanguageByCode(11015),cost,boughtCount,currentVip,limitMax-boughtCount));
	}
	private void on_Confirm_Click(){
		// Confirm only sends 43-13; the counts on screen change when Php_43_13 handles the reply.
		if(null != otherData){
			sendCodeAddFightTimes();
		}
	}
    #endregion
	
	/// <summary>
	/// Adds one item per teamcopylist entry, walking the list backwards so the last entry sits
	/// right after the placeholder. Example: with three entries and only the placeholder in
	/// itemList, i runs 3, 2, 1, each at least ItemListNum 1, so three new items named "1", "2",
	/// "3" receive entries 2, 1, 0, and itemNum ends at 4.
	/// </summary>
	private void initnodelist()
	{
		int ItemListNum=itemList.Count;
		int buildingCount = teamcopylist.Count;
		Transform parent = Viewer.Grid.transform;
        for (int i = buildingCount; i >= 1; i--)
        {
			C_GuildCopyItem com;
             Transform item ;  
			// This branch only runs when itemList already holds more items than i; it reuses the
			// item at itemNum, the next slot after those already filled.
			if(i<ItemListNum)
			{
				com  = itemList[itemNum];
 				com.Modeler.initData(teamcopylist[i-1],_root.GuildInfo["teaminfo"]["copylevel"].AsInt);
			}
			else
			{
				item = Instantiate(Viewer.CopyItem) as Transform;
				item.parent = parent;
	    		item.localScale = Vector3.one;
				item.gameObject.name = itemNum.ToString();
				com = new C_GuildCopyItem();
				com.Build(item.gameObject,this.transform);
				com.Modeler.initData(teamcopylist[i-1],_root.GuildInfo["teaminfo"]["copylevel"].AsInt);
				itemList.Add(com);
			}
			itemNum++;
        }
	}
	
	private void Php_43_1(EventData _v)
	{
		var code= (_v.Data as JSONNode)["code"].AsInt;
		if(code == 0)
		{		
			JSONNode data = (_v.Data as JSONNode)["content"];
 			teamcopylist = data["teamcopylist"].AsArray;
			// 擴展一個進度為-1（沒有開啟）的副本節點
			string nextCopyId = "400102"; // 公會第一個副本（默認）
			if (teamcopylist.Count > 0) {
				// Otherwise the config row of the last list entry supplies the id of the copy that
				// follows it.
				JSONNode copy = _root.getData("sg_teamcopy", (string)teamcopylist[teamcopylist.Count - 1]["teamcopy_id"]);
				nextCopyId = (string)copy["next_teamcopy_id"];
			}
            // The placeholder occupies slot 0, so counting starts at 1.
            itemNum = 1;
            JSONNode nextCopyData = _root.getData("sg_teamcopy", nextCopyId);
            JSONNode nextCopyJson = new JSONClass();
            // The remaining fields are zero strings so the node has the same keys as a server
            // entry.
            nextCopyJson["id"] = "0";
            nextCopyJson["team_id"] = "0";
            nextCopyJson["user_id"] = "0";
            nextCopyJson["teamcopy_id"] = nextCopyData["id"];
            nextCopyJson["nums"] = "0";
            nextCopyJson["passtime"] = "-1";
            nextCopyJson["createtime"] = "0";
            nextCopyJson["teams"] = "0";
            // 生成模型
			C_GuildCopyItem com;
			Transform item;
 			Transform parent = Viewer.Grid.transform;
 			item = Instantiate(Viewer.CopyItem) as Transform;
 			item.parent = parent;
    		item.localScale = Vector3.one;
			item.gameObject.name = "0";
			com = new C_GuildCopyItem();
			com.Build(item.gameObject,this.transform);
            com.Modeler.initData(nextCopyJson, _root.GuildInfo["teaminfo"]["copylevel"].AsInt);
            itemList.Add(com);
			// Must run after the placeholder is added, so that the real entries follow it in the
			// grid.
			initnodelist();
			
			Viewer.Grid.repositionNow = true;
			// The grid starts shifted left; palyAnimation moves each item to x = 640 after the 0.5
			// s delay.
			Viewer.Grid.transform.localPosition = new Vector3(-640, 115, 0);
			Invoke("palyAnimation", 0.5f);
			
			//保存VIP购买次数
			otherData = data["teamcopy"];
			setAssistTimes(otherData);
		}
	}
	
	/// <summary>
	/// Shows counts as "remain/max", for example 3 of 5 fights shows "3/5". It also replaces
	/// otherData, so an outside caller updates the data used by the buy dialog as well.
	/// </summary>
	public void setAssistTimes(JSONNode data)
	{
			this.otherData = data;
			Viewer.LeftTimes.text = string.Format("{0}/{1}",data["remainfightnums"].AsInt,data["maxfightnums"].AsInt);
			Viewer.AssistTimes.text = string.Format("{0}/{1}",data["remainhelpnums"].AsInt,data["maxhelpnums"].AsInt);
	}
	
	private void Php_43_2(EventData _v)
	{
		// Runs only while nothing is registered as C_GuildCopyPoint_Captain. The captain and
		// member views register under that name, so this handler does nothing while one of them is
		// open.
		if(null == _root.MVCManagerInc.get_model("C_GuildCopyPoint_Captain") as M_GuildCopyPoint){
			M_GuildCopyPoint comp = _root.MVCManagerInc.get_model("C_GuildCopyPoint")as M_GuildCopyPoint;
			// A copy point that is already open is refreshed in place rather than creating a
			// second one.
			if(null != comp){
				comp.initData((_v.Data as JSONNode)["content"], this.selectNode);
			}else{
				Transform copyPoint = Instantiate(Viewer.CopyPoint) as Transform;
				copyPoint.parent = Viewer.transform;
				copyPoint.localPosition = Vector3.zero;
				copyPoint.localScale = Vector3.one;
				C_GuildCopyPoint com = new C_GuildCopyPoint();
				_root.MVCManagerInc.add_control("C_GuildCopyPoint",com);
				com.Build(copyPoint.gameObject,this.transform);
				com.Modeler.initData((_v.Data as JSONNode)["content"], this.selectNode);
			}
		}
	}
	
	private void Php_43_13(EventData _v)
	{
		var code= (_v.Data as JSONNode)["code"].AsInt;
		if(code == 0)
		{		
			JSONNode data = (_v.Data as JSONNode)["content"];

			//保存VIP购买次数
			otherData = data["teamcopy"];
			Viewer.LeftTimes.text = string.Format("{0}/{1}",otherData["remainfightnums"].AsInt,otherData["maxfightnums"].AsInt);
			Viewer.AssistTimes.text = string.Format("{0}/{1}",otherData["remainhelpnums"].AsInt,otherData["maxhelpnums"].AsInt);
			// The purse from the same reply is applied after the fight and help counts are shown.
			refreshPurse(data["purse"]);
		}
	}
	
	public void refreshPurse(JSONNode purse)
	{
		// Coin and gold labels are read from UserInfo only after _root.RefreshPurse has run on the
		// new purse.
		_root.RefreshPurse(purse);
		Viewer.Coin.text = _root.UserInfo["copper"];
		Viewer.Gold.text = _root.UserInfo["gold"];
	}
	
	/// <summary>
	/// Linear search that compares each entry's teamcopy_id string and returns the first match, or
	/// null. It relies on teamcopylist having been set by Php_43_1.
	/// </summary>
	private JSONNode getSelectedNode(string teamcopy_id)
	{
		foreach(JSONNode node in teamcopylist)
		{
			string copy_id = node["teamcopy_id"];
			if(copy_id.Equals(teamcopy_id))
			{
				return node;
			}
		}
		return null;
	}
	
	public void OnCopyPointOpen(string teamcopy_id)
	{
		// Stored before the request is sent, so Php_43_2 can hand it on with the content it
		// receives.
		this.selectNode = getSelectedNode(teamcopy_id);
		
		JSONNode data = new JSONClass();
		data["code"] = "43-2";
		data["data"] = new JSONClass();
		data["data"]["teamcopy_id"] = teamcopy_id;
		_root.NetProxyInc.send_to_socket_php(data, true);
	}
	
	public void OnCopyPoint_CaptainOpen(int teamsNum, JSONNode data)
	{
		Transform copyPoint = Instantiate(Viewer.CopyPoint_Captain) as Transform;
		copyPoint.parent = Viewer.transform;
		copyPoint.localPosition = Vector3.zero;
		copyPoint.localScale = Vector3.one;
		C_GuildCopyPoint com = new C_GuildCopyPoint();
		_root.MVCManagerInc.add_control("C_GuildCopyPoint_Captain",com);
		com.Build(copyPoint.gameObject,this.transform);
		// The captain and member views share the prefab and the registration name. Only the second
		// argument differs: 2 here and 1 in OnCopyPoint_MemberOpen.
		com.Modeler.catationInitData(data,2,teamsNum);
	}
	
	public void OnCopyPoint_MemberOpen(int teamsNum, JSONNode data)
	{
		Transform copyPoint = Instantiate(Viewer.CopyPoint_Captain) as Transform;
		copyPoint.parent = Viewer.transform;
		copyPoint.localPosition = Vector3.zero;
		copyPoint.localScale = Vector3.one;
		C_GuildCopyPoint com = new C_GuildCopyPoint();
		_root.MVCManagerInc.add_control("C_GuildCopyPoint_Captain",com);
		com.Build(copyPoint.gameObject,this.transform);
		com.Modeler.catationInitData(data,1,teamsNum);
	}
	
	public void OnCheckDropOpen(string copyid)
	{
		Transform rewardWindow = Instantiate(Viewer.RewardWindow) as Transform;
		rewardWindow.parent = SceneConfig.instance().NGUIRoot;
		rewardWindow.localPosition = Vector3.zero;
		rewardWindow.localScale = Vector3.one;
		C_RewardWindow com = new C_RewardWindow();
		_root.MVCManagerInc.add_control("C_RewardWindow",com);
		com.Build(rewardWindow.gameObject,this.transform);
		com.Modeler.setTitle(_root.getLanguageByCode(11008));
		JSONNode copyData = _root.getData("sg_teamcopy",copyid);
		if(null != copyData){
			string dropinfo = copyData["dropinfo"];
			StringBuilder sb = new StringBuilder(string.Empty);

			// Each row's first field becomes an entry "3|id|1,". For example, first fields 101 and
			// 205 give "3|101|1,3|205|1,", and the Substring below drops the trailing comma.
			string[][] str=StringUtil.str2Array(dropinfo);
			foreach(string[] ary in str){
				sb.Append(string.Format("3|{0}|1,",int.Parse(ary[0])));
			}
			string result = sb.ToString();
			com.Modeler.setInfo(result.Substring(0,result.Length-1));
		}
	}
	
	private void palyAnimation()
	{
		for(int i=0;i<itemNum;i++)
		{
			// Only the first eight items slide in, each starting 0.1 s after the one before (item
			// 7 starts at 0.7 s); the rest jump straight to x = 640.
			if(i<8)
			{
		  		TweenPosition tp = TweenPosition.Begin(itemList[i].Viewer.gameObject, 0.15f, new Vector3(640f,itemList[i].Viewer.transform.localPosition.y,0));
	            tp.delay = 0.1f*i;
	    		tp.animationCurve = new AnimationCurve(new Keyframe(0, 0, 1.333095f, 1.333095f), new Keyframe(0.7594285f, 1.01239f, 0.6407956f, 0.6407956f), new Keyframe(1, 1, -0.05150392f, -0.05150392f));
			}
			else
				itemList[i].Viewer.transform.localPosition = new Vector3(640f,itemList[i].Viewer.transform.localPosition.y,0);
		}
	}
	
	public void initData()
	{
		Viewer.Coin.text = _root.UserInfo["copper"];
		Viewer.Gold.text = _root.UserInfo["gold"];
		Viewer.PersonalContribute.text = _root.GuildInfo["teammemberinfo"]["worth"];
		int copylevel = _root.GuildInfo["teaminfo"]["copylevel"].AsInt;
		// The next-level value comes from column "lv" + (copylevel + 1), so copy level 3 reads
		// lv4.
		JSONNode data = _root.getData("sg_levelup",M_GuildMain.levelUpIds[4]);
		// currentVip must be set before loadVIPBuyData, which uses it in its query.
		currentVip = _root.UserInfo["vip"].AsInt;
		if(null != data)
		{
			Viewer.NextLevelNeed.text = data["lv"+(copylevel+1)];
		}
		Viewer.CopyLevel.text = string.Format("lv.{0}",copylevel);
		Viewer.BulidExp.text = _root.GuildInfo["teaminfo"]["exp"];
		loadVIPBuyData();
	}
	
	public void sendCode(){
		JSONNode data = new JSONClass();
		data["code"] = "43-1";
		data["data"] = new JSONClass();
		// Uses the same empty-data payload as sendCodeAddFightTimes; only the code differs.
		_root.NetProxyInc.send_to_socket_php(data, true);
	}
	public void sendCodeAddFightTimes(){
		JSONNode data = new JSONClass();
		data["code"] = "43-13";
		data["data"] = new JSONClass();
		_root.NetProxyInc.send_to_socket_php(data, true);
	}
	
	private void loadVIPBuyData(){
		string sql = "SELECT gangcopys FROM sg_vip WHERE id = " + currentVip;
		SQLiteQuery query = new SQLiteQuery(_root.ConnDBInc.DB, sql);
		// Only the first row is read; if there is no row, copyLimitStr keeps its previous value.
		if (query.Step()) {
			copyLimitStr = query.GetString("gangcopys");
		}
		query.Release();		
	}

    #region /********************* public interface (menu display and hidden) *********************/
    // 顯示公會菜單按鈕
	public void ShowGuildBtnMenu(){
		// guildBtnMenu is looked up by tag in init; if none was found, this does nothing.
		if (null != guildBtnMenu){
			guildBtnMenu.SetActive(true);
		}
	}
    #endregion
}
