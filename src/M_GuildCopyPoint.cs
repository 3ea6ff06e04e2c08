/*
 * Runs the team-copy point screen in one of two modes, chosen by Viewer.IsCaptain. In list mode,
 * initData fills a reusable pool of rows from the team list, and the create and join replies
 * (43-3, 43-5) hand off to M_GuildCopy and close this controller. In team mode, catationInitData
 * fills rows from one team's fighter list and sets memberType: 2 when the current user is the
 * team's user_id, otherwise 1. memberType then gates ordering, auto-fight and the return dialog.
 * Buttons send 43-x requests keyed by teamcopyId, and the matching Php_ and Socket_ handlers
 * redraw the screen or open sub-screens.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;
using System.Text;

public class M_GuildCopyPoint: ModelBase
{

    public V_GuildCopyPoint Viewer;
    public C_GuildCopyPoint Controler;

    private JSONNode nodeData;

    /// <summary>
    /// teamcopy_id is the copy's config id, used for sg_teamcopy lookups; teamcopyId is the id sent
    /// in requests, taken from selectNode["id"] in list mode or from the team info's "id" in team
    /// mode.
    /// </summary>
    private string teamcopy_id;
    private string teamcopyId;
    
    /// <summary>
    /// Filled from the config row's "minplayer" and passed to rows and invitation windows as the
    /// count limit.
    /// </summary>
    private int playerNumLimit;

    /// <summary>
    /// In list mode this holds the copy's team count; in team mode it holds the team's "count".
    /// </summary>
    private int nowPlayerNum;
    
    private JSONNode teamData;
    /// <summary>
    /// 1 = plain member, 2 = the team's leader; the default of 1 blocks leader-only actions until
    /// catationInitData has run.
    /// </summary>
    private  int memberType = 1;
    /// <summary>
    /// Row pool reused across redraws: rows are hidden, then as many as needed are reactivated. The
    /// pool only grows.
    /// </summary>
    private List<C_GuildCopyPointItem> itemList;

    /// <summary>
    /// Set by on_createTeam_click so that Socket_43_1 ignores the next push once.
    /// </summary>
    private bool refreshFlag;

    private int itemNum;        //显示前N条数据
    private int teamsNum; //队伍总数目

    public int getPlayerNumLimit()
    {
        return playerNumLimit;
    }

    public int getNowPlayerNum()
    {
        return nowPlayerNum;
    }

    public string getTeamcopyId()
    {
        return teamcopyId;
    }
    public void init()
    {
        itemList = new List<C_GuildCopyPointItem>();
        Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_return_click", new EventData(this, null)));
        Viewer.ChatBtn.onClick.Add(new EventDelegate(this, "on_chat_click", new EventData(this, null)));
        Viewer.ViewDropBtn.onClick.Add(new EventDelegate(this, "on_viewdrop_click", new EventData(this, null)));
        // The events subscribed here depend on IsCaptain, and Destroy removes the same set by the
        // same test, so IsCaptain must not change in between.
        if (Viewer.IsCaptain)
        {
            Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_return_click", new EventData(this, null)));
            Viewer.InvitationBtn.onClick.Add(new EventDelegate(this, "on_invitation_click", new EventData(this, null)));
            Viewer.OrderBtn.onClick.Add(new EventDelegate(this, "on_orderTeam_click", new EventData(this, null)));
            Viewer.AutoSelectBtn.onClick.Add(new EventDelegate(this, "on_AutoSelect_click", new EventData(this, null)));
            Viewer.HireBtn.onClick.Add(new EventDelegate(this, "on_Hire_click", new EventData(this, null)));

            //协议事件
            EventCenter.instance().asyn_add(this, "Php_43_10"); //战斗顺序
            EventCenter.instance().asyn_add(this, "Php_43_7"); //邀请列表
            EventCenter.instance().asyn_add(this, "Php_43_17");//招募成员
            EventCenter.instance().asyn_add(this, "Php_43_4");
            EventCenter.instance().asyn_add(this, "Php_43_6");
            EventCenter.instance().asyn_add(this, "Php_43_11");
            EventCenter.instance().asyn_add(this, "Php_43_12");
            EventCenter.instance().asyn_add(this, "Php_43_15");
            EventCenter.instance().asyn_add(this, "Php_43_9");

            EventCenter.instance().asyn_add(this, "Php_43_18");
            EventCenter.instance().asyn_add(this, "Php_43_19");

            EventCenter.instance().asyn_add(this, "Socket_43_4"); //解散
            EventCenter.instance().asyn_add(this, "Socket_43_2"); //开始战斗
            EventCenter.instance().asyn_add(this, "Socket_43_3");

        }
        else
        {
            Viewer.CreateTeamBtn.onClick.Add(new EventDelegate(this, "on_createTeam_click", new EventData(this, null)));
            EventCenter.instance().asyn_add(this, "Php_43_5");
            EventCenter.instance().asyn_add(this, "Php_43_3");
            EventCenter.instance().asyn_add(this, "Socket_43_1");

        }
    }



    void Socket_43_1(EventData _v)//开启   协助
    {
        // After this player creates a team, the first 43-1 push is swallowed and the flag is
        // cleared; later pushes tell M_GuildCopy which copy opened.
        if (refreshFlag)
        {
            refreshFlag = false;
            return;
        }

        var _info = _v.Data as JSONNode;
        string openCopyId = _info["content"]["teamcopy_id"];
        var gm = _root.MVCManagerInc.get_model("C_GuildCopy") as M_GuildCopy;
        gm.OnCopyPointOpen(openCopyId);

    }

    void Socket_43_4(EventData _v)//解散
    {
        // The dissolve notice is a tip panel placed under the NGUI root; confirming it closes the
        // captain controller.
        var item = Instantiate(Viewer.TipsPanel) as Transform;
        item.parent = SceneConfig.instance().NGUIRoot;
        item.localScale = new Vector3(1, 1, 1);
        item.localPosition = new Vector3(0, 0, 0);

        var tipP = item.GetComponent<TipPanel>();
        tipP.setType(1);
        tipP.confirm = on_Confirm_dissolve;
        tipP.init(_root.getLanguageByCode(10059), _root.getLanguageByCode(11003));

    }

    //解散
    void on_Confirm_dissolve()
    {
        _root.MVCManagerInc.del_control("C_GuildCopyPoint_Captain");
    }

    void Socket_43_2(EventData _v)//战斗
    {
        // Answers the 43-2 push by sending request 43-12 for this team.
        var code = "43-12";
        var data = new JSONClass();
        data["team_copy_team_id"] = teamcopyId;

        var _json = new JSONClass();
        _json["code"] = code;
        _json["data"] = data;

        _root.NetProxyInc.send_to_socket_php(_json, true);
    }

    void Socket_43_3(EventData _v) //战斗-协助列表
    {
        // Answers the 43-3 push with request 43-15; the reply, Php_43_15, updates assist times and
        // opens the fight screen.
        var code = "43-15";
        var data = new JSONClass();
        data["team_copy_team_id"] = teamcopyId;

        var _json = new JSONClass();
        _json["code"] = code;
        _json["data"] = data;

        _root.NetProxyInc.send_to_socket_php(_json, true);
    }

    void Php_43_9(EventData _v)
    {
        var info = _v.Data as JSONNode;
        // The reorder reply carries the updated team, which is redrawn through catationInitData;
        // that method recomputes memberType from the data.
        catationInitData(info["content"], 1, 1);
    }

    void Php_43_15(EventData _v)
    {
        Debug.Log(_v.Data);
        var _info = _v.Data as JSONNode;
        var gm = _root.MVCManagerInc.get_model("C_GuildCopy") as M_GuildCopy;
        gm.setAssistTimes(_info["content"]["teamcopy"]);

        var cf = new C_GuildCopyFight();
        // The controller is registered before Build is called on it.
        _root.MVCManagerInc.add_control("C_GuildCopyFight", cf);
        cf.Build(Viewer.gameObject.transform, _info);
    }

    /// <summary>
    /// Reached from a row's fight button through the model registered as
    /// "C_GuildCopyPoint_Captain"; sends 43-11 for this team.
    /// </summary>
    public void fight()
    {

        var code = "43-11";
        var data = new JSONClass();
        data["team_copy_team_id"] = teamcopyId;

        var _json = new JSONClass();
        _json["code"] = code;
        _json["data"] = data;

        _root.NetProxyInc.send_to_socket_php(_json, true);
    }

    void on_return_click()//返回
    {
        // In team mode, returning asks for confirmation, with wording that depends on memberType;
        // in list mode the controller just closes.
        if (Viewer.IsCaptain)
        {
            //弹出框
            var item = Instantiate(Viewer.TipsPanel) as Transform;
            item.parent = SceneConfig.instance().NGUIRoot;
            item.localScale = new Vector3(1, 1, 1);
            item.localPosition = new Vector3(0, 0, 0);

            var tipP = item.GetComponent<TipPanel>();
            tipP.confirm = on_Confirm_Click;
            if (memberType == 1)
            {
                tipP.init(_root.getLanguageByCode(11004), _root.getLanguageByCode(11005));
            }
            else
            {
                tipP.init(_root.getLanguageByCode(11006), _root.getLanguageByCode(11007));
            }
        }
        else
        {
            _root.MVCManagerInc.del_control("C_GuildCopyPoint");
        }

    }





    void on_Hire_click()
    {
        var code = "43-17";
        var data = new JSONClass();
        data["team_copy_team_id"] = teamcopyId;

        var _json = new JSONClass();
        _json["code"] = code;
        _json["data"] = data;

        _root.NetProxyInc.send_to_socket_php(_json, true);
    }

    void on_Confirm_Click()
    {
        var code = "";
        // Members send 43-6 and the leader sends 43-4; both replies (Php_43_6, Php_43_4) close the
        // captain controller.
        if (memberType == 1)
        {
            code = "43-6";
        }
        else
        {
            code = "43-4";
        }

        var data = new JSONClass();
        data["team_copy_team_id"] = teamcopyId;

        var _json = new JSONClass();
        _json["code"] = code;
        _json["data"] = data;

        _root.NetProxyInc.send_to_socket_php(_json, true);
    }

    public void Php_43_6(EventData e)
    {
        _root.MVCManagerInc.del_control("C_GuildCopyPoint_Captain");
    }

    public void Php_43_4(EventData e)
    {
        _root.MVCManagerInc.del_control("C_GuildCopyPoint_Captain");
    }

    void on_viewdrop_click()
    {
        var item = Instantiate(Viewer.RewardWindow) as Transform;
        item.parent = SceneConfig.instance().NGUIRoot;
        item.localPosition = Vector3.zero;
        item.localScale = Vector3.one;

        var cs = new C_RewardWindow();
        // The reward window controller is registered and built under the NGUI root before its
        // title and items are set.
        _root.MVCManagerInc.add_control("C_RewardWindow", cs);
        cs.Build(item.gameObject, transform);
        cs.Modeler.setTitle(_root.getLanguageByCode(11008));

        if (null != nodeData)
        {
            // dropinfo is split by StringUtil.str2Array into rows, and the first field of each row
            // becomes a "3|id|1," entry; e.g. ids 101 and 205 give "3|101|1,3|205|1,". The
            // Substring then drops the trailing comma.
            string dropid = nodeData["dropinfo"];
            StringBuilder sb = new StringBuilder(string.Empty);
            string[][] strArr = StringUtil.str2Array(dropid);
            foreach (var drop in strArr)
            {
                sb.Append(string.Format("3|{0}|1,", int.Parse(drop[0])));

            }
            string srtInfo = sb.ToString();
            cs.Modeler.setInfo(srtInfo.Substring(0, srtInfo.Length - 1));
        }
    }

    void on_AutoSelect_click()
    {
        // Members only see a tip; nothing is sent.
        if(memberType == 1 ){
            SceneConfig.instance().show_systemTips(_root.getLanguageByCode(11009));
			return;
		}
        var code = "43-10";
        var data = new JSONClass();
        data["team_copy_team_id"] = teamcopyId;
        // Sends the opposite of what the indicator currently shows (active sends "0", inactive
        // sends "1"), then flips the indicator locally without waiting for a reply.
        data["autofight"] = Viewer.AutoSelected.activeSelf ? "0" : "1";

        var _json = new JSONClass();
        _json["code"] = code;
        _json["data"] = data;

        _root.NetProxyInc.send_to_socket_php(_json, true);
        Viewer.AutoSelected.SetActive(!Viewer.AutoSelected.activeSelf);
    }

    void on_createTeam_click()
    {
        // Raised before sending so that the 43-1 push this request causes is skipped.
        refreshFlag = true;
        var code = "43-3";
        var data = new JSONClass();
        // This request uses the key team_copy_id, unlike the others, which use team_copy_team_id.
        data["team_copy_id"] = teamcopyId;

        var _json = new JSONClass();
        _json["code"] = code;
        _json["data"] = data;

        _root.NetProxyInc.send_to_socket_php(_json, true);
    }

    void on_chat_click()
    {
        var c = new C_Chat();
        _root.MVCManagerInc.add_control("C_Chat", c);
        // Opens chat on tab 2.
        c.Modeler.setTabTemp(2, string.Empty, false);
    }
    void on_invitation_click()
    {
        var code = "43-7";
        var data = new JSONClass();
        data["team_copy_team_id"] = teamcopyId;

        var _json = new JSONClass();
        _json["code"] = code;
        _json["data"] = data;

        _root.NetProxyInc.send_to_socket_php(_json, true);
    }

    void on_orderTeam_click()
    {
        // Members cannot open the sort panel. The leader opens it with the current fightuserlist
        // from teamData, which only catationInitData sets.
        if(memberType == 1 ){
			return;
		}

        var item = Instantiate(Viewer.FightSortPanel) as Transform;
        item.parent = Viewer.transform;
        item.localPosition = Vector3.zero;
        item.localScale = Vector3.one;

        var cf = new C_GuildCopyFightSort();
        _root.MVCManagerInc.add_control("C_GuildCopyFightSort", cf);
        cf.Build(item.gameObject, transform);
        
		cf.Modeler.initData(teamData["teamcopyteaminfo"]["fightuserlist"].AsArray);
    }

    /// <summary>
    /// Called with the reordered fighter ids and sends 43-9; the reply, Php_43_9, redraws the team.
    /// </summary>
    public void sendCodeChandeFightSort(JSONArray arr)
    {
        var code = "43-9";
        var data = new JSONClass();
        data["team_copy_team_id"] = teamcopyId;
        data["fight_user_ids"] = arr;

        var _json = new JSONClass();
        _json["code"] = code;
        _json["data"] = data;

        _root.NetProxyInc.send_to_socket_php(_json, true);
    }
    void Php_43_12(EventData _v)//某人加入队伍
    {
        // Redraws the team when someone joins; memberType is recomputed from the new data.
        catationInitData((_v.Data as JSONNode)["content"], memberType,teamsNum);
    }

    void Php_43_11(EventData _v)//开始战斗
    {
        Debug.Log(_v.Data);

    }

    void Php_43_18(EventData _v)//购买成功返回
    {
        // After a purchase, the root purse is refreshed and the invitation window is closed.
        var purse = (_v.Data as JSONNode)["content"]["purse"];
        _root.RefreshPurse(purse);

        _root.MVCManagerInc.del_control("C_GuildCopyInvitation");
    }

    void Php_43_19(EventData _v)
    {
        Debug.Log(_v.Data);
        var info = (_v.Data as JSONNode)["content"];

        var purse = info["purse"];
        // Refreshes the purse in M_GuildCopy, then re-initialises the already open invitation
        // model with the current counts and the new hire list.
        var gm = _root.MVCManagerInc.get_model("C_GuildCopy") as M_GuildCopy;
        gm.refreshPurse(purse);

        var invitation = _root.MVCManagerInc.get_model("C_GuildCopyInvitation") as M_GuildCopyInvitation;

        invitation.setTeamLimit(nowPlayerNum, playerNumLimit);
        invitation.initData(info["teamcopyhirelist"].AsArray);
        //刷新数据
    }
    void Php_43_17(EventData _v)
    {
        // The hire list (43-17 reply) and the invite list (43-7 reply) both open under the same
        // controller name, "C_GuildCopyInvitation", each with the current count and limit.
        var item = Instantiate(Viewer.HireItem) as Transform;
        item.parent = Viewer.transform;
        item.localPosition = Vector3.zero;
        item.localScale = Vector3.one;

        var invitation = new C_GuildCopyInvitation();
        _root.MVCManagerInc.add_control("C_GuildCopyInvitation", invitation);
        invitation.Build(item.gameObject, transform);
        invitation.Modeler.setTeamLimit(nowPlayerNum, playerNumLimit);
        invitation.Modeler.initData((_v.Data as JSONNode)["content"]["teamcopyhirelist"].AsArray);
    }

    void Php_43_7(EventData _v)
    {
        Debug.Log(_v.Data);

        var item = Instantiate(Viewer.InvitationItem) as Transform;
        item.parent = Viewer.transform;
        item.localPosition = Vector3.zero;
        item.localScale = Vector3.one;

        var invitation = new C_GuildCopyInvitation();
        _root.MVCManagerInc.add_control("C_GuildCopyInvitation", invitation);
        invitation.Build(item.gameObject, transform);
        invitation.Modeler.setTeamLimit(nowPlayerNum, playerNumLimit);
        invitation.Modeler.initData((_v.Data as JSONNode)["content"]["teamcopyinvitelist"].AsArray);
    }

    void Php_43_5(EventData _v)//加入队伍
    {
        Debug.Log(_v.Data);
        var gm = _root.MVCManagerInc.get_model("C_GuildCopy") as M_GuildCopy;
        // Hands the joined team's content and the unchanged team count to M_GuildCopy, then closes
        // this list.
        gm.OnCopyPoint_MemberOpen(teamsNum, (_v.Data as JSONNode)["content"]);
        _root.MVCManagerInc.del_control("C_GuildCopyPoint");
    }

    void Php_43_3(EventData _v)//新建队伍返回
    {
        // The count is raised first so that M_GuildCopy receives the total including the new team,
        // e.g. 3 becomes 4.
        teamsNum++;
        var gm = _root.MVCManagerInc.get_model("C_GuildCopy") as M_GuildCopy;
        gm.OnCopyPoint_CaptainOpen(teamsNum,(_v.Data as JSONNode)["content"]);
        _root.MVCManagerInc.del_control("C_GuildCopyPoint");
    }
    #region 初始化条目
    private void hiddenItemList()
    {
        // Hides every pooled row and the no-team tip; callers then reactivate only the rows they
        // fill.
        foreach (var item in itemList)
        {
            item.Viewer.gameObject.SetActive(false);
        }
        if (null != Viewer.NoTeamTips)
        {
            Viewer.NoTeamTips.SetActive(false);
        }
    }
    #endregion
    public void initData(JSONNode data, JSONNode selectNode)//创建队伍界面
    {
        hiddenItemList();

        teamcopyId = (string)selectNode["id"];
        teamsNum = selectNode["teams"].AsInt;
        // The header is filled before the empty check, so it shows even when there are no teams.
        initNodeBasicData(selectNode["teamcopy_id"], teamsNum);

        var itemListData = data["teamcopyteamlist"].AsArray;
        
        // An empty list shows the tip and leaves every pooled row hidden.
        if (itemListData.Count == 0)
        {
            Viewer.NoTeamTips.SetActive(true);
            return;
        }

        int fitLen = itemList.Count;
        int targetLen = itemListData.Count;

        C_GuildCopyPointItem pointItem;
        Transform itemTransForm;
        Transform rootTransForm = Viewer.Grid.transform;

        // Pool reuse: with 3 pooled rows and 5 teams, rows 0–2 are reused and 2 new rows are
        // instantiated and added; with 5 pooled rows and 2 teams, rows 2–4 stay hidden.
        for (int i = 0; i < targetLen; i++)
        {
            if (i < fitLen)
            {
                pointItem = itemList[i];
                pointItem.Viewer.gameObject.SetActive(true);
                // Captain id "0" makes each row render as a joinable team; row numbers start at 1.
                pointItem.Modeler.initData(itemListData[i], i + 1, "0", nowPlayerNum, playerNumLimit);
            }
            else
            {

                itemTransForm = Instantiate(Viewer.PointItem) as Transform;
                itemTransForm.parent = rootTransForm;
                itemTransForm.localScale = Vector3.one;
                itemTransForm.gameObject.name = i.ToString();
                pointItem = new C_GuildCopyPointItem();

                pointItem.Build(itemTransForm.gameObject, transform);
                pointItem.Modeler.initData(itemListData[i], i + 1, "0", nowPlayerNum, playerNumLimit);

                itemList.Add(pointItem);
            }

        }

        // Asks the grid to lay out the rows again after rows were shown, hidden or added.
        Viewer.Grid.repositionNow = true;

    }

    private void initNodeBasicData(string teamcopy_id, int teamsNum)
    {
        nodeData = _root.getData("sg_teamcopy", teamcopy_id);
        // In list mode this stores the team count; in team mode it is called with nowPlayerNum
        // itself.
        nowPlayerNum = teamsNum;
        // If no config row is found, the limit, icon, coins and name keep their previous values.
        if (null != nodeData)
        {
            playerNumLimit = nodeData["minplayer"].AsInt;
            Viewer.BossIcon.mainTexture = SceneConfig.instance().LoadTexture(
                "FightHead/" + (string)nodeData["icon"], "GuildCopyPoint");
            Viewer.BossIcon.MakePixelPerfect();

            Viewer.GainCoins.text = nodeData["coins"];
            Viewer.CopyName.text = nodeData["name"];
        }

        // The team count label is shown only in list mode.
        if (Viewer.IsCaptain)
        {
            Viewer.TeamNum.text = string.Empty;
        }
        else
        {
            Viewer.TeamNum.text = _root.getLanguageByCode(11010) + teamsNum;
        }

    }

    public void catationInitData(JSONNode data, int type,int teamsNum)
    {
        teamData = data;
        hiddenItemList();

        var info = data["teamcopyteaminfo"];
        teamcopyId = info["id"];
        teamcopy_id = info["teamcopy_id"];
        nodeData = _root.getData("sg_teamcopy", teamcopy_id);
        playerNumLimit = nodeData["minplayer"].AsInt;


        string capterId = info["user_id"];
        var my_id = (string)_root.UserInfo["user_id"];
        // The team leader is the team's user_id; comparing it with the current user decides the
        // mode buttons.
        memberType = capterId.Equals(my_id) ? 2 : 1;

        var infoData = info["fightuserlist"].AsArray;
        
        int fitLen = itemList.Count;
        nowPlayerNum = info["count"].AsInt;

        C_GuildCopyPointItem pointItem;
        Transform itemTransForm;
        Transform rootTransForm = Viewer.Grid.transform;

        // The loop runs to info["count"], not to the array length, so count must not exceed
        // fightuserlist's length.
        for (int i = 0; i < nowPlayerNum; i++)
        {
            if (i < fitLen)
            {
                pointItem = itemList[i];
                pointItem.Viewer.gameObject.SetActive(true);
                pointItem.Modeler.initData(infoData[i], i + 1, capterId, nowPlayerNum, playerNumLimit);
            }
            else
            {

                itemTransForm = Instantiate(Viewer.PointItem) as Transform;
                itemTransForm.parent = rootTransForm;
                itemTransForm.localScale = Vector3.one;
                itemTransForm.gameObject.name = i.ToString();
                pointItem = new C_GuildCopyPointItem();


                pointItem.Build(itemTransForm.gameObject, transform);
                pointItem.Modeler.initData(infoData[i], i + 1, capterId, nowPlayerNum, playerNumLimit);


                itemList.Add(pointItem);
            }

        }

        Viewer.Grid.repositionNow = true;
        // Header data is reloaded after the rows; it sets nowPlayerNum to the same value.
        initNodeBasicData(teamcopy_id, nowPlayerNum);
        initBtnsByType();
    }

    private void initBtnsByType()
    {
        // For members, the order button is tinted blue and disabled, and the return label shows
        // text 11004.
        if (memberType == 1)
        {
            Viewer.OrderBtn.gameObject.GetComponent<UISprite>().color = Color.blue;
            Viewer.OrderBtn.gameObject.GetComponent<UIButton>().enabled = false;
            Viewer.OrderBtn.gameObject.GetComponent<UIButton>().isEnabled = false;
            Viewer.ReturnBtnLabel.text = _root.getLanguageByCode(11004);

        }

    }

    

    public void Destroy()
    {
        if (Viewer.IsCaptain)
        {
            EventCenter.instance().remove(this, "Php_43_10");
            EventCenter.instance().remove(this, "Php_43_7");
            EventCenter.instance().remove(this, "Php_43_17");
            EventCenter.instance().remove(this, "Php_43_4");
            EventCenter.instance().remove(this, "Php_43_6");

            EventCenter.instance().remove(this, "Php_43_11");
            EventCenter.instance().remove(this, "Php_43_12");
            EventCenter.instance().remove(this, "Php_43_15");
            EventCenter.instance().remove(this, "Php_43_9");

            
            EventCenter.instance().remove(this, "Php_43_18"); //购买
            EventCenter.instance().remove(this, "Php_43_19");

            EventCenter.instance().remove(this, "Socket_43_4");
            EventCenter.instance().remove(this, "Socket_43_2");
            EventCenter.instance().remove(this, "Socket_43_3");
        }
        else
        {
            EventCenter.instance().remove(this, "Php_43_5");
            EventCenter.instance().remove(this, "Php_43_3");
            EventCenter.instance().remove(this, "Socket_43_1");
        }

        // Releases the texture group used when loading the boss icon in initNodeBasicData.
        SceneConfig.instance().ReleaseTexture("GuildCopyPoint");
    }
}
