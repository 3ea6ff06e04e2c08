/*
 * Drives the guild temple offering screen. init registers handlers for server replies 36-31 and
 * 36-32, binds the buttons, fills labels from cached user and guild data, and asks for the temple
 * state with 36-31. Both replies store how many offerings are already done and redraw the button.
 * A click sends 36-32 with a type chosen by that count. The 36-32 reply also refreshes
 * contribution, opens a reward window and refreshes the purse. Destroy must run on close to
 * unregister both handlers.
 */
using SimpleJSON;
using UnityEngine;

public class M_GuildVisitsGuangong : ModelBase
{
    public C_GuildVisitsGuangong Controler;
    public V_GuildVisitsGuangong Viewer;

    /// <summary>
    /// Count of entries in the server's alreadytypelist. 0 or 1 selects the next offering type, and
    /// 2 or more means none is left. It stays 0 until the first reply arrives.
    /// </summary>
    private int alreadytypelistL = 0;

    /// <summary>
    /// Indexed by alreadytypelistL when sending 36-32: a count of 0 sends "worth" and 1 sends
    /// "gold".
    /// </summary>
    private string[] type = { "worth", "gold" };

    public void init()
    {
        alreadytypelistL = 0;

        // These event names match the handler method names below, and Destroy removes the same
        // two.
        EventCenter.instance().asyn_add(this, "Php_36_31");
        EventCenter.instance().asyn_add(this, "Php_36_32");

        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
        Viewer.RewardsPrevCloseBtn.onClick.Add(new EventDelegate(this, "on_rewardsPrevClose_click", new EventData(this, null)));
        Viewer.CanbBaiBtn.onClick.Add(new EventDelegate(this, "on_canbai_click", new EventData(this, null)));
        Viewer.RewardsPrevBtn.onClick.Add(new EventDelegate(this, "on_rewardsprev_click", new EventData(this, null)));

        // Labels are filled from cached data before the 36-31 request goes out, so the screen
        // shows values before the reply arrives.
        initData();
        sendCode();
        
        (_root.MVCManagerInc.get_model("C_GuildMain") as M_GuildMain).refrashGuildStatus(2);

    }

    private void on_close_click()
    {
        // Reopens the guild main screen before removing this one.
        _root.MVCManagerInc.add_control("C_GuildMain", null);
        _root.MVCManagerInc.del_control("C_GuildVisitsGuangong");
    }

    private void on_rewardsprev_click()
    {
        Viewer.RewardPop.SetActive(true);
    }

    private void on_rewardsPrevClose_click()
    {
        Viewer.RewardPop.SetActive(false);
    }

    private void on_canbai_click()
    {
        // With two or more offerings done, the click does nothing.
        if (2 <= alreadytypelistL)
        {
            return;
        }
        else if (alreadytypelistL == 1)
        {
            // After the first offering, a confirm popup is shown under this view, and the request
            // is sent only when its confirm callback fires.
            Transform t = Instantiate(Viewer.CanbaiPop) as Transform;
            t.parent = Viewer.transform;
            t.localPosition = Vector3.zero;
            t.localScale = Vector3.one;
            TipPanel tipPanel = t.GetComponent<TipPanel>();

            tipPanel.confirm = sendCodeCanbai;
        }
        else
        {
            // With no offering done, the request is sent at once with type "worth".
            sendCodeCanbai();
        }
    }

    private void Php_36_31(EventData _v)
    {
        JSONNode node = _v.Data as JSONNode;
        // Any nonzero code is ignored, and the count and labels keep their old values.
        int code = node["code"].AsInt;
        if(code == 0)
        {
            JSONNode content = node["content"];

            JSONArray array = content["teamtempleinfo"]["alreadytypelist"].AsArray;
            // For example, a one-entry list sets the count to 1, so the button shows the gold cost
            // and the next click asks for confirmation.
            alreadytypelistL = array.Count;
            setCanbaiBtnStatus(alreadytypelistL);

            Viewer.LeftNum.text = content["teamtempleinfo"]["remains"];
        }
    }

    private void Php_36_32(EventData _v)
    {
        JSONNode node = _v.Data as JSONNode;
        int code = node["code"].AsInt;
        if(code == 0)
        {
            JSONNode content = node["content"];

            JSONNode teamtempleinfo = content["teamtempleinfo"];
            JSONArray array = teamtempleinfo["alreadytypelist"].AsArray;
            alreadytypelistL = array.Count;
            setCanbaiBtnStatus(alreadytypelistL);

            Viewer.LeftNum.text = teamtempleinfo["remains"];

            // Updates the cached member info that initData reads the contribution from.
            _root.GuildInfo["teammemberinfo"] = content["teammemberinfo"];
            Viewer.PersonalContribute.text = content["teammemberinfo"]["worth"];

            JSONNode rewards = content["rewards"];
            RewardData rewardData = new RewardData();
            rewardData.init(_root, rewards);

            // The reward popup is instantiated under this view and driven by a new C_RewardWindow
            // registered with the MVC manager, then given the parsed rewards.
            Transform t = Instantiate(Viewer.GetRewardPop) as Transform;
            t.parent = Viewer.transform;
            t.localPosition = Vector3.zero;
            t.localScale = Vector3.one;
            C_RewardWindow contr = new C_RewardWindow();
            _root.MVCManagerInc.add_control("C_RewardWindow", contr);
            contr.Build(t.gameObject, this.transform);
            contr.Modeler.setInfo(rewardData);

            _root.RefreshPurse(content["purse"]);
        }
    }

    public void initData()
    {
        Viewer.Coin.text = _root.UserInfo["copper"];
        Viewer.Gold.text = _root.UserInfo["gold"];

        Viewer.PersonalContribute.text = _root.GuildInfo["teammemberinfo"]["worth"];

        //公会 祠堂
        int level = _root.GuildInfo["teaminfo"]["templelevel"].AsInt;
        // The temple level-up row comes from sg_levelup at levelUpIds[1], and the next level's
        // need uses key "lv" + (level + 1), so level 3 reads "lv4". If the row is missing, the
        // label keeps its old text.
        JSONNode tempData = _root.getData("sg_levelup", M_GuildMain.levelUpIds[1]);
        if (null != tempData)
        {
            Viewer.NextLevelNeed.text = tempData["lv" + (level + 1)];
        }
        Viewer.Lv.text = "lv." + level;
        Viewer.Exp.text = _root.GuildInfo["teaminfo"]["exp"];
    }

    private void sendCodeCanbai()
    {
        // The click path only reaches here with a count of 0 or 1, which index "worth" or "gold".
        int typeId = alreadytypelistL;
        JSONNode senObj = new JSONClass();
        senObj["code"] = "36-32";
        senObj["data"] = new JSONClass();
        senObj["data"]["type"] = type[typeId];
        _root.NetProxyInc.send_to_socket_php(senObj, true);
    }

    public void sendCode()
    {
        JSONNode senObj = new JSONClass();
        senObj["code"] = "36-31";
        senObj["data"] = new JSONClass();
        _root.NetProxyInc.send_to_socket_php(senObj, true);
    }

    private void setCanbaiBtnStatus(int _alreadytypelist)
    {
        // Case 1 adds the gold icon and cost. Case 2 hides the button and shows the finished
        // marker. Counts above 2 change nothing.
        switch (_alreadytypelist)
        {
            case 0:
                Viewer.CanbBaiBtn.gameObject.SetActive(true);
                Viewer.CanbaiBtnLabel.text = _root.getLanguageByCode(10249);
                Viewer.GoldCanbaiNum.text = string.Empty;
                break;
            case 1:
                Viewer.CanbBaiBtn.gameObject.SetActive(true);
                Viewer.GoldIconObj.SetActive(true);
                Viewer.GoldCost.gameObject.SetActive(true);
                Viewer.GoldCanbaiNum.text = _root.getLanguageByCode(10250);
                Viewer.CanbaiBtnLabel.text = _root.getLanguageByCode(10249);
                break;
            case 2:
                Viewer.CanbBaiBtn.gameObject.SetActive(false);
                Viewer.CanbaiOver.SetActive(true);
                Viewer.GoldCanbaiNum.text = _root.getLanguageByCode(10251);
                break;
            default: break;
        }
    }

    /// <summary>
    /// Unregisters both reply handlers so they stop receiving events after the screen closes.
    /// </summary>
    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_36_31");
        EventCenter.instance().remove(this, "Php_36_32");
    }
}
