/*
 * Shows a list of cross-server fight reports for one match. The caller sets the match id, match
 * info and jump parameters, then calls ReportInfoRequest to send a 47-5 request. When the reply
 * arrives, Php_47_5 builds one row per fightlist entry. Each row gets its own entry, the whole
 * userlist, the stored match info and the three jump values. init must run first so the reply
 * handler is registered; Destroy unregisters it, and the close button removes the controller.
 */
using UnityEngine;

public class M_CrossServerFightReoprt : ModelBase {

    public V_CrossServerFightReoprt Viewer;
    public C_CrossServerFightReoprt Controler;
	private string match_id;
    private SimpleJSON.JSONNode matchInfo;
    private int requestMark;       //请求类型(用于进入竞猜页)
    private int currentTeamIndex;  //当前页码
    private int jumpPrepareOrOverMark;  //跳转类型

	public M_CrossServerFightReoprt ()
	{
	}
#region 消息处理函数
    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this,"on_CloseBtn_click", new EventData(this, null)));
        // Subscribed under the name Php_47_5; Destroy removes the same name, so the two strings
        // must stay in step with the handler method.
        EventCenter.instance().asyn_add(this, "Php_47_5");
    }
    public void on_CloseBtn_click(EventData e){
        _root.MVCManagerInc.del_control("C_CrossServerFightReoprt");
    }
	public void Php_47_5(EventData e)
	{
        // Each fightlist entry becomes one row; userlist is passed whole to every row, which picks
        // out its attacker and defender by user_id.
        SimpleJSON.JSONArray data = ((SimpleJSON.JSONNode)e.Data)["content"]["fightlist"] as SimpleJSON.JSONArray;
		SimpleJSON.JSONArray userInfo = ((SimpleJSON.JSONNode)e.Data)["content"]["userlist"] as SimpleJSON.JSONArray;
		Transform temp;
		//成员面板。 Grid对象
		Transform SetItem = Viewer.ReportListGrid.transform;
		for (var i = 0; i < data.Count ; i++) {
			temp = Instantiate(Viewer.FightItem) as Transform;
			temp.name = "item"+i;
			temp.parent = SetItem;
			temp.localPosition = Vector3.zero;
			temp.localScale = Vector3.one;
			C_CrossServerFightReoprtItem controler = new C_CrossServerFightReoprtItem();
			controler.Build(temp.gameObject,this.transform);
            controler.Modeler.setInfo(data[i], userInfo, matchInfo);

            // Repacks the values stored by SetType under the keys typevalue, curClassIndex and
            // jumpType, which SetClickTypePage on the row reads back.
            SimpleJSON.JSONNode _clickType = new SimpleJSON.JSONClass();
            _clickType["typevalue"].AsInt = requestMark;
            _clickType["curClassIndex"].AsInt = currentTeamIndex;
            _clickType["jumpType"].AsInt = jumpPrepareOrOverMark;

            controler.Modeler.SetClickTypePage(_clickType);
		}
		// Runs only after every row is parented, so the grid lays out the full set and the scroll
		// view starts from the top.
		Viewer.ReportListGrid.Reposition();     //重置UIgrid
		Viewer.ReportScrollView.ResetPosition();//重置UIScrollView

	}
    public void Destroy()
    {        
		EventCenter.instance().remove(this, "Php_47_5");
    }
    public void Setmatch_id(string _match_id)
    {
        this.match_id = _match_id;
    }
    public void SetNeedInfo(SimpleJSON.JSONNode _matchInfo)
    {
        this.matchInfo = _matchInfo;
    }
    #endregion

    /// <summary>
    /// Uses match_id from Setmatch_id, so that must be called first; the reply comes back through
    /// Php_47_5.
    /// </summary>
    public void ReportInfoRequest()
    {
        SimpleJSON.JSONNode _req = new SimpleJSON.JSONClass();
        _req["code"] = "47-5";//读取比赛列表
        _req["data"]["match_id"] = match_id; ;//比赛id
        this._root.NetProxyInc.send_to_socket_php(_req, true);
    }
    //跳转页面用
    public void SetType(int _requestMark, int _currentTeamIndex, int _jumpPrepareOrOverMark)
    {
        this.requestMark = _requestMark;
        this.currentTeamIndex = _currentTeamIndex;
        this.jumpPrepareOrOverMark = _jumpPrepareOrOverMark;
    }
}
