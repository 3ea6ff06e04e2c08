/*
 * Runs the result screen shown after a battle replay, then routes the player back to the right
 * cross-server page. getFileContent reads the replay data stored in C_BattleProxy to mark the
 * loser and names, and asks for the match's user list with 47-5. The confirm button sends 47-1.
 * Its reply, in Php_47_1, uses the click type and jump values stored by the report row to reopen
 * the guess or over page, and sometimes the prizes or report popup on top. Replay hides this
 * screen and reruns the battle.
 */
using UnityEngine;

public class M_CrossServerFightResult : ModelBase {
	
	public V_CrossServerFightResult Viewer;
	public C_CrossServerFightResult Controler;
    private SimpleJSON.JSONNode pkInfo;
    private SimpleJSON.JSONArray userInfo;
    private string match_id;
    private SimpleJSON.JSONNode tmpMatchinfoInfo;

	public M_CrossServerFightResult ()
	{
	}
#region 消息处理函数
    public void init()
    {
        // The confirm button leads to the 47-1 flow; the replay button leads to on_click_Replay.
        Viewer.SureBtn.onClick.Add(new EventDelegate(this,"on_click", new EventData(this, null)));
        Viewer.replayBtn.onClick.Add(new EventDelegate(this, "on_click_Replay", new EventData(this, null)));
        // Both handlers are removed by name in Destroy.
        EventCenter.instance().asyn_add(this, "Php_47_1");
        EventCenter.instance().asyn_add(this, "Php_47_5");
        playMusicOrNot();
    }
    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_47_1");
        EventCenter.instance().remove(this, "Php_47_5");
    }
    public void on_click(EventData e)
    {
        // Restores the main audio and sends 47-1 with empty data; the reply drives the page
        // routing in Php_47_1.
        SceneConfig.instance().PlayMainAudio();

        SimpleJSON.JSONNode _p = new SimpleJSON.JSONClass();
        _p["code"] = "47-1";
        _p["data"] = string.Empty;
        this._root.NetProxyInc.send_to_socket_php(_p, true);
    }

    public void on_click_Replay()
    {
        // Hides this screen before the battle model replays.
        Controler.hide();
        M_Battle m = _root.MVCManagerInc.get_model("C_Battle") as M_Battle;
        m.replay();
    }
    #endregion

    public void getFileContent(SimpleJSON.JSONNode data)
    {
        // Reads the node stored in C_BattleProxy by the report row click, not the data argument.
        SimpleJSON.JSONNode dataInfo = (_root.MVCManagerInc.get_model("C_BattleProxy") as M_BattleProxy).SelectPointData;

        // Only a node with code 47-9 sets the loser styling and names; any other code skips
        // straight to the 47-5 request.
        if (dataInfo["code"].Value == "47-9")   //用战斗回放界面数据来标记战报类型
        {
            // fightresult is from the attacker's view, so "win" greys the right (defender) side
            // and anything else greys the left.
            if(dataInfo["data"]["fightresult"].Value == "win")
            {
                Viewer.RightGold[0].spriteName = "leitai_0008_";
                Viewer.RightGold[1].spriteName = "leitai_0008_";
                // Only the first of the two gold sprites is tinted grey.
                Viewer.RightGold[0].color = new Color(50f / 255f, 50f / 255f, 50f / 255f);
                Viewer.rightPic.spriteName = "pk_0003_p7";//战败
                Viewer.rightText.spriteName = "lost";//战败            
            }else
            {
                Viewer.LeftGold[0].spriteName = "leitai_0008_";
                Viewer.LeftGold[1].spriteName = "leitai_0008_";
                Viewer.LeftGold[0].color = new Color(50f / 255f, 50f / 255f, 50f / 255f);
                Viewer.leftPic.spriteName = "pk_0003_p7";//战败
                Viewer.leftText.spriteName = "lost";//战败
            }

            // The attacker is on the left and the defender on the right, as on the report row.
            Viewer.LeftName.text = dataInfo["data"]["attackerName"];
            Viewer.RightName.text = dataInfo["data"]["defenderName"];
        }
        //请求查询当前报名和跳转页数，因为分组和页码是错的，而XY正确
        SimpleJSON.JSONNode _req = new SimpleJSON.JSONClass();
        _req["code"] = "47-5";//读取比赛列表
        // match_id is taken from the same stored node even when the code is not 47-9.
        _req["data"]["match_id"] = dataInfo["data"]["match_id"].Value; ;//比赛id
        this._root.NetProxyInc.send_to_socket_php(_req, true);
    }

    public void Php_47_5(EventData e)
    {
        SimpleJSON.JSONArray data = ((SimpleJSON.JSONNode)e.Data)["content"]["fightlist"] as SimpleJSON.JSONArray;
        // Only the userlist is kept, in the userInfo field.
        userInfo = ((SimpleJSON.JSONNode)e.Data)["content"]["userlist"] as SimpleJSON.JSONArray;        
    }

    public void Php_47_1(EventData e)
    {
        // Keeps the champion info, match id and whole matchinfo node; the report branches below
        // pass match_id and matchinfo on.
        pkInfo = ((SimpleJSON.JSONNode)e.Data)["content"]["championuserinfo"];
        SimpleJSON.JSONNode _info = ((SimpleJSON.JSONNode)e.Data)["content"];
        string _status = (string)_info["matchinfo"]["status"];
        match_id = (string)_info["matchinfo"]["id"];
        tmpMatchinfoInfo = _info["matchinfo"];

        
        int _mYourselfId = pkInfo["userinfo"]["user_id"].AsInt;   //总冠军自己的id

        #region 根据点击跳转参数进入
        //这个地方根据clickType来判定点击的按钮是什么类型
        //得到点击请求的类型
        SimpleJSON.JSONNode dataInfo = (_root.MVCManagerInc.get_model("C_BattleProxy") as M_BattleProxy).SelectPointData;
        // jumpType and currentpage are read from the top level of the stored node, where the
        // report row put them.
        int _jumpMark = dataInfo["jumpType"].AsInt;
        int _page = dataInfo["currentpage"].AsInt;
        // The click type is read from the component on the BattleProxy object, set earlier by the
        // setClickType message.
        int clickType = GameObject.Find("BattleProxy").GetComponent<M_BattleProxy>().getClickType();   //获取点击是从哪个页面跳转过来的

        // Both popups are built up front, but each is registered only in the branches that use it.
        C_CrossServerFightPrizes tmpControler_Prizes = new C_CrossServerFightPrizes();
        C_CrossServerFightReoprt tmpControler_Report = new C_CrossServerFightReoprt();

        // The click type picks the page to reopen. 0 opens the guess page and 1 the over page. 2
        // adds the prizes popup to the guess page, and 3 adds it to the over page. 4 adds the
        // report popup to the guess page, and 5 adds it to the over page. Any other value opens
        // nothing. The report branches pass their own type (4 or 5) to the report, and its rows
        // send it back as the click type. So returning from a replay opened in case 4 lands in
        // case 4 again.
        switch (clickType)
        {
            case 0:
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["CrossServerFight"]);//竞猜页
                // The page must be added first, because GameObject.Find needs the CrossServerFight
                // object to exist before the page and mark are set.
                GameObject.Find("CrossServerFight").GetComponent<M_CrossServerFight>().setCurrentPage(_page);   //将页面定位到进入页
                GameObject.Find("CrossServerFight").GetComponent<M_CrossServerFight>().setMark(_jumpMark);  //将对战类型定下来，用于跳转界面
                break;
            case 1:
                //点击领奖回来，定位押宝界面，走结算流程。  ，结算时 clickType = 1
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["CrossServerFightOver"]);
                break;
                //点击押宝/最终赛况     点击押宝     或点击可以获得的奖励，返回     ，竞猜总冠军时   clickType = 2
            case 2:
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["CrossServerFight"]);
                GameObject.Find("CrossServerFight").GetComponent<M_CrossServerFight>().setCurrentPage(_page);   //将页面定位到进入页
                GameObject.Find("CrossServerFight").GetComponent<M_CrossServerFight>().setMark(_jumpMark);  //将对战类型定下来，用于跳转界面
                _root.MVCManagerInc.add_control("C_CrossServerFightPrizes", tmpControler_Prizes);//押宝奖励界面
                tmpControler_Prizes.Modeler.SetType(2, _page, _jumpMark);//设置跳转参数
                // The prizes popup gets the userlist and matchinfo from this 47-1 reply and no
                // parent model.
                tmpControler_Prizes.Modeler.SetUserInfo(((SimpleJSON.JSONNode)e.Data)["content"]["userlist"] as SimpleJSON.JSONArray, _info["matchinfo"], null);
                tmpControler_Prizes.Modeler.PrizesInfoRequest();
                break;
            case 3:
                //心跳推送进入的公布赛果冠军。 请求战报接口47-5;（可跳转查看奖励）   点开战报    在领奖界面点击返回的，   此clickType = 3时y意味着心跳推送；
                //点击押宝/最终赛况     从最终赛况点击跳转进入CrossServerFightOver   点击战报过来的，可跳转 领取奖励界面
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["CrossServerFightOver"]);
                _root.MVCManagerInc.add_control("C_CrossServerFightPrizes", tmpControler_Prizes);//押宝奖励界面
                //获取跳转进入的段位11,12的主页面，驱动其刷新文本
                
                tmpControler_Prizes.Modeler.SetType(3, 4, _jumpMark);   //回退用，tmpCLASSindex有用
                tmpControler_Prizes.Modeler.SetUserInfo(((SimpleJSON.JSONNode)e.Data)["content"]["userlist"] as SimpleJSON.JSONArray, _info["matchinfo"],
                    GameObject.Find("CrossServerFightOver").GetComponent<M_CrossServerFight>());
                tmpControler_Prizes.Modeler.PrizesInfoRequest();
                break;
            case 4:
                //点押宝再点战过来的，走C_CrossServerFight流程  ，最终胜利进入赛况公布时走这个  ，此时clickType=4
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["CrossServerFight"]);//竞猜页
                GameObject.Find("CrossServerFight").GetComponent<M_CrossServerFight>().setCurrentPage(_page);   //将页面定位到进入页
                GameObject.Find("CrossServerFight").GetComponent<M_CrossServerFight>().setMark(_jumpMark);  //将对战类型定下来，用于跳转界面

                _root.MVCManagerInc.add_control("C_CrossServerFightReoprt", tmpControler_Report);
                // Match info, match id and type must all be set before ReportInfoRequest, since
                // the request uses match_id and the rows read the rest when the reply arrives.
                tmpControler_Report.Modeler.SetNeedInfo(tmpMatchinfoInfo);
                tmpControler_Report.Modeler.Setmatch_id(match_id);
                tmpControler_Report.Modeler.SetType(4, _page, _jumpMark);
                tmpControler_Report.Modeler.ReportInfoRequest();
                break;
            case 5:
                //点开战报    派奖后，打开的战报结果界面
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["CrossServerFightOver"]);
                _root.MVCManagerInc.add_control("C_CrossServerFightReoprt",tmpControler_Report);
                tmpControler_Report.Modeler.SetNeedInfo(tmpMatchinfoInfo);
                tmpControler_Report.Modeler.Setmatch_id(match_id);
                tmpControler_Report.Modeler.SetType(5, 4, _jumpMark);
                tmpControler_Report.Modeler.ReportInfoRequest();
                break;
        }
        #endregion
    }
    /// <summary>
    /// Turns the UIPlaySound component on the view on or off to follow the global music setting.
    /// </summary>
    private void playMusicOrNot() {
		//1.判断规则
		bool playMusic = SceneConfig.instance().PlayMusic;
		//2.创建
		if(playMusic){
			((UIPlaySound)Viewer.transform.GetComponent("UIPlaySound")).enabled = true;
		}
		else{
			((UIPlaySound)Viewer.transform.GetComponent("UIPlaySound")).enabled = false;
		}
	}
}
