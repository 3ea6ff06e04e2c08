/*
 * Drives a guild list and create screen. It requests pages of guilds from the server, adds one
 * C_GuildCreateItem for each returned entry to a wrap list, and sends create, search and apply or
 * cancel requests. Replies arrive through EventCenter subscriptions made in init and removed in
 * Destroy. nowPage, isSearch, isMore and searchName decide which page is asked for next and
 * whether a reply replaces the list or extends it. clickIndex ties an apply or cancel reply back
 * to the row that sent it, and markTag (set by setTag) picks the back target and whether buttons
 * show.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;


public class M_GuildCreate : ModelBase {
	public V_GuildCreate Viewer;
	public C_GuildCreate Controler;
	/// <summary>
	/// With 0, the create button and row buttons are hidden and Back returns to C_GuildMain; any
	/// other value shows them and makes Back load the Home config.
	/// </summary>
	private int markTag;
	/// <summary>
	/// Page sent with the next list request; starts at 1 and goes up by one after each list reply
	/// that is not skipped.
	/// </summary>
	private int nowPage;
	private List<C_GuildCreateItem> controlList;
	/// <summary>
	/// Row index of the latest apply or cancel request, read when its reply arrives; only one
	/// pending request is tracked.
	/// </summary>
	private int clickIndex;
	private bool isSearch;
	private string searchName;
	private bool isMore;
	/// <summary>
	/// While set, Php_36_1 discards the next list reply and clears the flag.
	/// </summary>
	private bool isRanking;

	public M_GuildCreate() {}
	
	public void init() {
		nowPage = 1;
		isSearch = false;
		isRanking = false;
		isMore = false;
		controlList = new List<C_GuildCreateItem>();

		Viewer.BackBtn.onClick.Add(new EventDelegate(this,"on_back_click",new EventData(this,null)));
		Viewer.MoreBtn.onClick.Add (new EventDelegate (this,"on_MoreBtn_click",new EventData(this,null)));
		Viewer.SearchBtn.onClick.Add (new EventDelegate (this,"on_SearchBtn_click",new EventData(this,null)));
		Viewer.RankingBtn.onClick.Add (new EventDelegate (this,"on_RankingBtn_click",new EventData(this,null)));
		// CreateBtn and CloseBtn share one handler; the bool carried in EventData shows or hides
		// the create panel.
		Viewer.CreateBtn.onClick.Add (new EventDelegate (this,"on_showhide_click",new EventData(this,null,true)));
		Viewer.CloseBtn.onClick.Add (new EventDelegate (this,"on_showhide_click",new EventData(this,null,false)));
		// The string carried here is sent as the currency type of the create request.
		Viewer.GoldCreateBtn.onClick.Add (new EventDelegate (this,"on_CreateBtn_click",new EventData(this,null,"gold")));
		Viewer.CoinCreateBtn.onClick.Add (new EventDelegate (this,"on_CreateBtn_click",new EventData(this,null,"copper")));

		EventCenter.instance().asyn_add(this, "Php_36_1");
		EventCenter.instance().asyn_add(this, "Php_36_3");
		EventCenter.instance().asyn_add(this, "Php_36_5");
	}

	//返回按钮回调
	void on_back_click(EventData e)
	{
		if (markTag == 0)
		{
			_root.MVCManagerInc.add_control("C_GuildMain",null);
			_root.MVCManagerInc.del_control("C_GuildCreate");
		}
		else
		{
			_root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
		}
	}

	/// <summary>
	/// 传入标记
	/// </summary>
	/// <param name="tag">Tag.</param>
	public void setTag(int tag)
	{
		markTag = tag;
		// Tag 0 also refreshes the guild main model before the first page is requested.
		if (markTag == 0)
		{
			Viewer.CreateBtn.gameObject.SetActive(false);
			(_root.MVCManagerInc.get_model("C_GuildMain") as M_GuildMain).refrashGuildStatus(5);
		}
		else Viewer.CreateBtn.gameObject.SetActive(true);
		getGuildList();
	}

	/// <summary>
	/// 查看更多回调
	/// </summary>
	/// <param name="e">E.</param>
	public void on_MoreBtn_click(EventData e)
	{
		// Marks the request as a continuation so setList adds rows instead of clearing; an active
		// search keeps its keyword.
		isMore = true;
		if (isSearch) getGuildList(searchName);
		else getGuildList();
	}

	public void on_RankingBtn_click(EventData e)
	{
		isRanking = true;
		C_RankingWindow ctrl = new C_RankingWindow();
		_root.MVCManagerInc.add_control("C_RankingWindow", ctrl);
		ctrl.Modeler.setView(true);
		ctrl.Modeler.setRankingType(3);
	}

	/// <summary>
	/// 弹出与关闭建立帮派界面
	/// </summary>
	/// <param name="e">E.</param>
	public void on_showhide_click(EventData e)
	{
		bool isShow = (bool)e.Data;	//传入到ShowHideObj
		Viewer.CreateObj.SetActive(isShow);
	}

	//建立帮派按钮回调
	public void on_CreateBtn_click(EventData e)
	{
		string costType = (string)e.Data;	//传入什么类型的货币
		string gname = Viewer.GuildInputName.value.Trim();
		// The name is trimmed first, so input made only of whitespace counts as empty and nothing
		// is sent.
		if (gname == string.Empty)
		{
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10223));
			return;
		}
		JSONNode socketData = new JSONClass();
		socketData["code"] = "36-3";
		socketData["data"] = new JSONClass();
		socketData["data"]["name"] = gname;
		socketData["data"]["type"] = costType;
		_root.NetProxyInc.send_to_socket_php(socketData,true);
	}

	public void Php_36_3(EventData e)
	{
		JSONNode result = e.Data as JSONNode;
		JSONNode content = result["content"];
		// The purse and team id from the reply are stored before the guild screen is loaded.
		_root.RefreshPurse(content["purse"]);
		_root.UserInfo["team_id"] = content["teaminfo"]["id"];
		SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10224));

		_root.MVCManagerInc.add_control_json(_root.MVCConfig["Guild"]);
	}

	/// <summary>
	/// 查询帮派回调
	/// </summary>
	/// <param name="e">E.</param>
	public void on_SearchBtn_click(EventData e)
	{
		string search_name = Viewer.SearchInput.value.Trim();
		if (search_name == string.Empty)
		{
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10225));
			return;
		}
		// A new search restarts at page 1 and clears isMore, so setList removes the old rows
		// before adding the results.
		nowPage = 1;
		isSearch = true;
		isMore = false;
		searchName = search_name;
		getGuildList(search_name);
	}

	//获取帮派列表
	private void getGuildList(string keyword = "")
	{
		JSONNode socketData = new JSONClass();
		socketData["code"] = "36-1";
		socketData["data"] = new JSONClass();
		socketData["data"]["keyword"] = keyword;
		// Paging is driven only by nowPage: after page 1 arrives, two More clicks ask for pages 2
		// and 3.
		socketData["data"]["page"].AsInt = nowPage;
		_root.NetProxyInc.send_to_socket_php(socketData,true);
	}

	public void Php_36_1(EventData e)
	{
		if (isRanking)
		{
			isRanking = !isRanking;
			return;
		}
		JSONNode result = e.Data as JSONNode;
		JSONArray datas = result["content"]["teamlist"] as JSONArray;
		setList(datas);
		nowPage++;
	}

	/// <summary>
	/// 加入或离开帮派
	/// </summary>
	/// <param name="team_id">Team identifier.</param>
	/// <param name="operation">Operation.</param>
	/// <param name="mIndex">M index.</param>
	public void join_leave_guild(int team_id,string operation,int mIndex)
	{
		clickIndex = mIndex;
		JSONNode socketData = new JSONClass();
		socketData["code"] = "36-5";
		socketData["data"] = new JSONClass();
		socketData["data"]["type"] = operation;
		socketData["data"]["team_id"].AsInt = team_id;
		_root.NetProxyInc.send_to_socket_php(socketData,true);
	}

	public void Php_36_5(EventData e)
	{
		// The row flips its button only once the server replies, using the index saved when the
		// request was sent.
		C_GuildCreateItem itemCtrl = controlList[clickIndex];
		itemCtrl.Modeler.refreshBtn();
	}

	private void cleanList()
	{
		int count = controlList.Count;
		for (int i=0; i<count; i++)
		{
			C_GuildCreateItem ctrl = controlList[i];
			ctrl.Destroy();
		}
		controlList.Clear();
		// MoreBtn lives under the wrap after setList, so it is moved out before DetachChildren to
		// keep it from being detached with the rows.
		Viewer.MoreBtn.transform.parent = Viewer.ScrollView.transform;
		Viewer.Wrap.transform.DetachChildren();
	}
	
	private void setList(JSONArray datas)
	{
		// Only a fresh search clears; the first load, later pages and More on a search all add
		// rows.
		if (isSearch && !isMore) cleanList();
		int count = datas.Count;
		// An empty page shows a tip and adds nothing; for a fresh search, the old rows were
		// already removed above.
		if (count == 0)
		{
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10226));
			return;
		}
		Transform wrapTrans = Viewer.Wrap.transform;

		for (int i=0; i<count; i++)
		{
			Transform item = (Transform)Object.Instantiate(Viewer.GuildCreateItem);
			// Names and positions follow the running count, so the fifth row overall is named "5"
			// at y = -4, whichever page it came from.
			item.name = (controlList.Count+1).ToString();
			item.parent = wrapTrans;
			item.localPosition = new Vector3(0,-1*controlList.Count,0);
			item.localScale = Vector3.one;
			C_GuildCreateItem itemCtrl = new C_GuildCreateItem();
			itemCtrl.Build(item.gameObject,this.transform);
			// The index passed is the row's slot in controlList, which Php_36_5 later looks up
			// through clickIndex.
			itemCtrl.Modeler.setInfo(datas[i],controlList.Count,markTag);
			controlList.Add(itemCtrl);
		}

		// MoreBtn becomes the slot after the last row; with 10 rows it sits at y = -10 and
		// maxIndex is 11.
		Viewer.MoreBtn.transform.parent = Viewer.Wrap.transform;
		Viewer.MoreBtn.transform.localPosition = new Vector3(0,-1*controlList.Count,0);
		Viewer.Wrap.minIndex = 1;
		Viewer.Wrap.maxIndex = controlList.Count+1;
		Viewer.Wrap.SortBasedOnScrollMovement();
		// nowPage has not been incremented yet here, so page 1 resets the view; later pages spring
		// to -(count + 2) * itemSize, for example y = -1200 for 10 rows of size 100.
		if (nowPage > 1)
		{
			Vector3 pos = new Vector3(0, -(count + 2) * Viewer.Wrap.itemSize, 0);
			SpringPanel.Begin(Viewer.ScrollView.gameObject, pos, 13);
		}
		else Viewer.ScrollView.ResetPosition();
	}

	public void Destroy(){
		// Drops the three reply subscriptions made in init.
		EventCenter.instance().remove(this, "Php_36_1");
		EventCenter.instance().remove(this, "Php_36_3");
		EventCenter.instance().remove(this, "Php_36_5");
	}
}
