/*
 * Shows the championship preparation screen. init wires the buttons and network listeners, then
 * asks the server for championship info ("34-1"). Php_34_1 handles each reply: it refreshes the
 * top bar, reads the status and seconds left, and either starts a one-second countdown or polls
 * again after two seconds through BringResult. When the countdown runs out it asks again, so the
 * screen keeps re-querying until the status changes. setInfo fills the three champion slots from a
 * championship record, and the Entering button opens a different screen for each status.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System.Collections.Generic;

public class M_PKPrepare : ModelBase
{
    public V_PKPrepare Viewer;
    public C_PKPrepare Controler;

    /// <summary>
    /// Holds the "championshipinfo" node from the latest 34-1 reply. It is replaced on every reply.
    /// </summary>
    JSONNode pkInfo;
    /// <summary>
    /// Seconds left as reported by the server. timerCount counts it down once per second.
    /// </summary>
    int remainsTime;
    int canStart;

    /// <summary>
    /// Status string from the latest reply. It drives both Php_34_1 and on_EnteringBtn_click.
    /// </summary>
    string pkType;

    /// <summary>
    /// Set to 1 while a "prepare" status has been seen. The first later "final32" reply uses it to
    /// open the signup screen automatically, once.
    /// </summary>
    int jumpMark;
    
    /// <summary>
    /// The button callbacks and event listeners are bound by method-name strings, so the handler
    /// methods below must keep these exact names. Destroy removes the same three listeners.
    /// </summary>
    public void init()
    {
        Viewer.ReturnBtn.onClick.Add(new EventDelegate(this,"on_ReturnBtn_click", new EventData(this, null)));
        Viewer.PKExplainBtn.onClick.Add(new EventDelegate(this,"on_PKExplainBtn_click", new EventData(this, null)));
        Viewer.PKSilverPoolBtn.onClick.Add(new EventDelegate(this,"on_PKSilverPoolBtn_click", new EventData(this, null)));
        Viewer.PKRewardsBtn.onClick.Add(new EventDelegate(this,"on_PKRewardsBtn_click", new EventData(this, null)));
        Viewer.EnteringBtn.onClick.Add(new EventDelegate(this,"on_EnteringBtn_click", new EventData(this, null)));

        EventCenter.instance().asyn_add(this, "Php_34_1");
        EventCenter.instance().asyn_add(this, "Php_34_5");
        EventCenter.instance().asyn_add(this, "Php_34_5_error");

        RequestPKInfo();
    }

    public void on_ReturnBtn_click(EventData e){
        _root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);
    }

    public void on_PKExplainBtn_click(EventData e){
        C_PKDescription ctrl = new C_PKDescription();
        _root.MVCManagerInc.add_control("C_PKDescription",ctrl);
    }

    public void on_PKSilverPoolBtn_click(EventData e){
        C_PKSilverPool ctrl = new C_PKSilverPool();
        _root.MVCManagerInc.add_control("C_PKSilverPool",ctrl);
    }

    public void on_PKRewardsBtn_click(EventData e){
        C_PKRewards ctrl = new C_PKRewards();
        _root.MVCManagerInc.add_control("C_PKRewards",ctrl);
    }

    public void on_PKReportBtn_click(EventData e){
        C_PKReoprt controler = new C_PKReoprt();
        _root.MVCManagerInc.add_control("C_PKReoprt",controler);
    }

    /// <summary>
    /// Picks the target screen from the last received status. Under "prepare" it only triggers a
    /// delayed re-query. Unknown statuses do nothing.
    /// </summary>
    public void on_EnteringBtn_click(EventData e){
        switch(pkType){
            case "final02":
            case "final01":
            case "end":
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["PKOver"]);
            break;
            case "final32":
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["PKSignup"]);
            break;
            case "final16":
            case "final08":
            case "final04":
                _root.MVCManagerInc.add_control_json(_root.MVCConfig["PKDetail"]);
            break;
            case "prepare":
                StartCoroutine(BringResult());
            break;
            default:
            break;
        }
    }

    /// <summary>
    /// Sends "34-1" with empty data. The reply arrives later through Php_34_1.
    /// </summary>
    public void RequestPKInfo(){
        JSONNode sendData = new JSONClass();
      sendData["code"] = "34-1";
      sendData["data"] = string.Empty;
      _root.NetProxyInc.send_to_socket_php(sendData,true);
    }

    public void RequestPKDetailInfo(){
        JSONNode sendData = new JSONClass();
      sendData["code"] = "34-5";
      sendData["data"] = string.Empty;
      _root.NetProxyInc.send_to_socket_php(sendData,true);
    }

    /// <summary>
    /// Runs on every 34-1 reply, including the repeated ones caused by BringResult and timerCount.
    /// Because of this, each branch below has to tolerate being run many times.
    /// </summary>
    public void Php_34_1(EventData e){
        SetTopInfo();
        JSONNode node = e.Data as JSONNode;
        JSONNode content = node["content"];
        JSONNode prevInfo = content["prevchampionshipinfo"];
        JSONNode nextInfo = content["championshipinfo"];
        
        // Holds the same node as nextInfo. It is kept in the pkInfo field so the status and
        // remaining time are read from the current championship, while prevInfo is the earlier one
        // used for the champion display.
        pkInfo = content["championshipinfo"];

        Viewer.OpenTime.text = pkInfo["openhour"];
        pkType = pkInfo["status"];
        remainsTime = pkInfo["remainseconds"].AsInt;
        // Statuses not listed here update only the open-hour text, pkType and remainsTime.
        switch(pkType){
            case "prepare":
                jumpMark = 1;
                Viewer.OpenTime.gameObject.SetActive(true);
                Viewer.CompeteLeftOpenTime.gameObject.SetActive(true);
                // With time left, a countdown runs. With none left, the code polls again in two
                // seconds until the server reports a new status.
                if(remainsTime > 0){
                    // The IsInvoking check stops repeated replies from stacking extra timers,
                    // which would make the countdown drop by more than one per second.
                    if(!IsInvoking("timerCount")){InvokeRepeating("timerCount",0,1); }
                    // Blocks the Entering button while waiting. The button is disabled in four
                    // ways (script enabled, isEnabled, collider, tint). The "final32" branch
                    // restores all four.
                    Viewer.EnteringBtn.gameObject.GetComponent<UIButton>().enabled = false;
                    Viewer.EnteringBtn.gameObject.GetComponent<UIButton>().isEnabled = false;
                    Viewer.EnteringBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
                    Viewer.EnteringBtn.gameObject.GetComponent<UISprite>().color = Color.blue;
                }else{
                    StartCoroutine(BringResult());
                }
                setInfo(prevInfo);
            break;
            case "end":
                if(remainsTime > 0){
                    if(!IsInvoking("timerCount")){InvokeRepeating("timerCount",0,1); }
                }else{
                    StartCoroutine(BringResult());
                }
                setInfo(nextInfo);
            break;
            case "final32":
                Viewer.EnteringBtn.gameObject.GetComponent<UIButton>().enabled = true;
                Viewer.EnteringBtn.gameObject.GetComponent<UIButton>().isEnabled = true;
                Viewer.EnteringBtn.gameObject.GetComponent<BoxCollider>().enabled = true;
                Viewer.EnteringBtn.gameObject.GetComponent<UISprite>().color = Color.white;

                // Example: a reply with "prepare" sets jumpMark to 1. The countdown ends and the
                // next reply says "final32", so the screen jumps to signup. Any later "final32"
                // reply does not jump again.
                if(jumpMark == 1){
                    jumpMark = 0;
                    on_EnteringBtn_click(e);
                }
                setInfo(prevInfo);
            break;
            case "final16":
            case "final08":
            case "final04":
            case "final02":
            case "final01":
                setInfo(prevInfo);
            break;
        }
        
    }
    
    public void Php_34_5(EventData e){
    }
    
    public void Php_34_5_error(EventData e){  
    }
    
    public void Destroy(){
        EventCenter.instance().remove(this, "Php_34_1");
        EventCenter.instance().remove(this, "Php_34_5");
        EventCenter.instance().remove(this, "Php_34_5_error");
        SceneConfig.instance().ReleaseTexture("PKPrepare");
    }

    /// <summary>
    /// Works out the first-, second- and third-place user ids, finds their entries in
    /// final32userlist, and fills the three champion slots with name, level, head picture and mark
    /// position.
    /// </summary>
    public void setInfo(JSONNode rankInfo){
        // Returns early when the node's value text is "null", which leaves the champion slots as
        // they were.
        if(rankInfo.Value == "null"){
            return;
        }
        int firstUserId = 0;
        int secondUserId = 0;
        int thirdUserId = 0;
        JSONNode information = new JSONClass();
        firstUserId = rankInfo["final01user"][0].AsInt;
        // The second place is whichever of the two final02user ids is not the champion. Example:
        // champion 7 with final02user [7,12] gives 12, and with [12,7] it also gives 12.
        secondUserId = (rankInfo["final02user"][0].AsInt != firstUserId) ? rankInfo["final02user"][0].AsInt : rankInfo["final02user"][1].AsInt;
        // Checks the three final03user ids and keeps the last one that is neither first nor
        // second. Example: [7,12,30] with first 7 and second 12 gives 30.
        for(int i = 0; i < 3; i ++){
            if(firstUserId != rankInfo["final03user"][i].AsInt && secondUserId != rankInfo["final03user"][i].AsInt){
                thirdUserId = rankInfo["final03user"][i].AsInt;
            }
        }
        // The result is keyed "0", "1" and "2" by placement, so slot order on screen follows rank
        // and not list order.
        JSONArray allUser = rankInfo["final32userlist"] as JSONArray;
        for(int i = 0; i < allUser.Count; i ++){
            if(firstUserId == allUser[i]["user_id"].AsInt){
                information["0"] = allUser[i];
            }else if(secondUserId == allUser[i]["user_id"].AsInt){
                information["1"] = allUser[i];
            }else if(thirdUserId == allUser[i]["user_id"].AsInt){
                information["2"] = allUser[i];
            }
        }
        for(int i = 0; i < 3; i ++){
            Viewer.MarkT[i].active = true;
            Viewer.ChampionNameLevel[i].text = information[i.ToString()]["userinfo"]["nickname"] + " lv." + information[i.ToString()]["userinfo"]["level"];
            Viewer.ChampionNameLevel[i].active = true;
            string spriteName = string.Empty;
            JSONNode userInfo = information[i.ToString()]["userinfo"];
            // A positive dress_id picks an outfit picture by dress and gender. Otherwise the
            // picture comes from the hero's database row.
            if(userInfo["dress_id"].AsInt > 0){
                spriteName = HeroIconUtil.getQuanjiangPicByOther(userInfo["dress_id"].AsInt, userInfo["gender"].AsInt,_root);
            }else{
                spriteName = LoadHeadPicByHeroID(userInfo["hero_id"].AsInt);
            }
            // Textures are loaded under the "PKPrepare" group, which Destroy releases as a whole.
            Viewer.ChampionPic[i].mainTexture = SceneConfig.instance().LoadTexture("DialogHead/" +spriteName,"PKPrepare");
                // MakePixelPerfect resets the widget to the texture's native size before the scale
                // below is applied. The champion is shown at 0.85 and the others at 0.65.
                Viewer.ChampionPic[i].MakePixelPerfect();
                if(i == 0){
                    Viewer.ChampionPic[i].transform.localScale = Vector3.one * .85f;
                    // Each known head picture gets its own mark offset. For any other sprite name
                    // the mark keeps its current position.
                    switch(spriteName){
                        case "quan_nv3":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(50,155,0);
                        break;
                        case "quan_nv1":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(66,182,0);
                        break;
                        case "quan_nv2":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(55,177,0);
                        break;
                        case "quan_nan3":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(-8,177,0);
                        break;
                        case "quan_nan2":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(5,177,0);
                        break;
                        case "quan_nan1":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(-11,124,0);
                        break;
                        case "025":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(-38,97,0);
                        break;
                        case "025s":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(-9,79,0);
                        break;
                        case "175":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(13,104,0);
                        break;
                        case "176":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(-43,158,0);
                        break;
                    }
                }else{
                    Viewer.ChampionPic[i].transform.localScale = Vector3.one * .65f;
                    switch(spriteName){
                        case "quan_nv3":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(45,152,0);
                        break;
                        case "quan_nv2":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(51,176,0);
                        break;
                        case "quan_nv1":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(47,175,0);
                        break;
                        case "quan_nan3":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(-15,112,0);
                        break;
                        case "quan_nan2":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(-3,115,0);
                        break;
                        case "quan_nan1":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(-11,124,0);
                        break;
                        case "025":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(-37,99,0);
                        break;
                        case "025s":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(-13,73,0);
                        break;
                        case "175":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(9,104,0);
                        break;
                        case "176":
                            Viewer.MarkT[i].transform.localPosition = new Vector3(-51,155,0);
                        break;
                    }
                }
                
        }
    }

    /// <summary>
    /// Waits two seconds and then asks for 34-1 again. This is the polling step that keeps the
    /// status loop going.
    /// </summary>
    IEnumerator BringResult(){
        yield return new WaitForSeconds(2);
        RequestPKInfo();
    }
    
    /// <summary>
    /// Returns the quanjiangpic column for the hero id. If several rows match, the last one wins.
    /// With no row it returns an empty string.
    /// </summary>
    public string LoadHeadPicByHeroID(int hero_id){
        string picName = string.Empty;
        string sql = "SELECT * FROM sg_hero WHERE id = " + hero_id;
        SQLiteQuery sq = new SQLiteQuery(_root.ConnDBInc.DB, sql);
        // Step advances one row at a time. The query is released after the loop finishes.
        while(sq.Step()){
            picName = sq.GetString("quanjiangpic");
        }
        sq.Release();
        return picName;
    }

    /// <summary>
    /// Runs once per second from InvokeRepeating. Example: starting at 2, it shows 2, 1 and 0. On
    /// the fourth tick remainsTime is -1, so it cancels every invoke on this object and polls the
    /// server again.
    /// </summary>
    private void timerCount(){
        if(remainsTime < 0){
            CancelInvoke();
            StartCoroutine(BringResult());
        }else{
            Viewer.CompeteLeftOpenTime.text = StringUtil.getFormatTime(remainsTime);
            remainsTime --;
        }
    }

    /// <summary>
    /// Copies strength, copper and gold from the shared user info into the top bar. It runs at the
    /// start of each 34-1 reply.
    /// </summary>
    public void SetTopInfo(){
        JSONNode information = _root.UserInfo;
        Viewer.Strength.text = information["strength"];
        Viewer.Copper.text = information["copper"];
        Viewer.Gold.text = information["gold"];
    }
}
