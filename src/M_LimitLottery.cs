/*
 * Runs a timed lottery on a three-by-three prize grid. init registers for the "Php_38_20" server
 * reply and sends an init request. Each reply refreshes cost, score and two per-second countdowns,
 * then either builds the grid and lists (init) or starts a spin (draw). Update moves a selector at
 * slowing intervals until it lands on the server's index. rewardwindow then shows the prize and
 * applies the rank and tip lists saved from that reply. runState gates every button: 0 is idle, 1
 * spinning, 2 landed and waiting for the reward window.
 */
using UnityEngine;
using System.Collections;

public class M_LimitLottery : ModelBase
{
    public V_LimitLottery Viewer;
    public C_LimitLottery Controler;

    /// <summary>
    /// Type of the last request sent; Php_38_20 reads it to tell an init reply from a draw reply.
    /// </summary>
    private RequestType nowType;
    private RewardData reward;
    private SimpleJSON.JSONArray scoreRankData;
    private SimpleJSON.JSONArray rewardTipsData;
    private SimpleJSON.JSONNode rewardsData;
    private int cost;
    private int freeTimes;
    private int activityTimes;
    private bool freeStatus;
    /// <summary>
    /// Server-chosen cell of the current draw, read only when the spin stops; index i sits at
    /// column i % 3 and row i / 3.
    /// </summary>
    public int resultNum;
    public int runState;
    private int randomColumn;
    /// <summary>
    /// Cell centers by column and row, so index 5 (column 2, row 1) sits at (-8, 47).
    /// </summary>
    private int[] itemPosX = new int[] { -219, -113, -8 };
    private int[] itemPosY = new int[] { 157, 47, -57 };
    /// <summary>
    /// Frame counter for Update; the selector moves on frames where count is a multiple of rate, so
    /// a larger rate means slower movement.
    /// </summary>
    private int count = 1;
    public int rate = 2;
    /// <summary>
    /// Accumulator for slowing the spin: each selector move adds one, and passing 20 raises rate.
    /// </summary>
    public int maxRate = 10;

    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
        Viewer.RunOneBtn.onClick.Add(new EventDelegate(this, "on_RunOneBtn_click", new EventData(this, null)));
        Viewer.RunTenBtn.onClick.Add(new EventDelegate(this, "on_RunTenBtn_click", new EventData(this, null)));
        Viewer.HelpBtn.onClick.Add(new EventDelegate(this, "on_HelpBtn_click", new EventData(this, null, true)));
        Viewer.HelpCloseBtn.onClick.Add(new EventDelegate(this, "on_HelpBtn_click", new EventData(this, null, false)));
        Viewer.HelpConfirmBtn.onClick.Add(new EventDelegate(this, "on_HelpBtn_click", new EventData(this, null, false)));

        // Paired with the remove in Destroy, which the controller calls before its own teardown.
        EventCenter.instance().asyn_add(this, "Php_38_20");
        send_server(RequestType.init, 1);
    }

    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_38_20");
    }

    public void on_close_click(EventData e)
    {
        // Closing is refused while a spin runs or awaits its reward window (runState 1 or 2).
        if (runState != 0)
        {
            SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10573));
            return;
        }
        _root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
    }

    public void on_HelpBtn_click(EventData e)
    {
        if (runState != 0)
        {
            SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10573));
            return;
        }
        // e.Data is the bool fixed at wiring time: HelpBtn passes true to show, the close and
        // confirm buttons pass false to hide.
        bool isShow = (bool)e.Data;
        Viewer.HelpObj.SetActive(isShow);
    }

    private void send_server(RequestType mType, int count = 1)
    {
        // Stored before sending because the reply handler reads it to pick its branch.
        nowType = mType;
        SimpleJSON.JSONNode sfsObj = new SimpleJSON.JSONClass();
        sfsObj["data"] = new SimpleJSON.JSONClass();
        sfsObj["code"] = "38-20";
        // A ten-draw request, for example, is {"code":"38-20","data":{"type":3,"count":10}}.
        sfsObj["data"]["type"].AsInt = (int)nowType;
        sfsObj["data"]["count"].AsInt = count;
        _root.NetProxyInc.send_to_socket_php(sfsObj, true);
    }

    public void Php_38_20(EventData e)
    {
        SimpleJSON.JSONNode _phpInfo = (e.Data as SimpleJSON.JSONNode)["content"];
        cost = _phpInfo["cost"].AsInt;
        freeTimes = _phpInfo["freeremaintime"].AsInt;
        freeStatus = _phpInfo["freestatus"].AsBool;
        activityTimes = _phpInfo["remaintime"].AsInt;
        Viewer.CostGold.text = cost.ToString() + _root.getLanguageByCode(10579);
        Viewer.Scores.text = _root.getLanguageByCode(10578) + _phpInfo["ranklist"]["my"]["score"].Value;
        // The IsInvoking guards keep one countdown of each kind across repeated replies; each
        // reply overwrites the values they read, so a running countdown continues from the new
        // value.
        if (!IsInvoking("activityTimesCountDown"))
        {
            InvokeRepeating("activityTimesCountDown", 0, 1);
        }
        if (!IsInvoking("freeTimesCountDown"))
        {
            InvokeRepeating("freeTimesCountDown", 0, 1);
        }
        if (nowType == RequestType.init)
        {
            initItemList(_phpInfo["rewarddata"] as SimpleJSON.JSONArray);
            setScoreRank(_phpInfo["ranklist"]["top"] as SimpleJSON.JSONArray);
            setRewardTips(_phpInfo["rewardlist"] as SimpleJSON.JSONArray);
        }
        else
        {
            // Draw replies only stash the rank and tip lists; rewardwindow applies them after the
            // selector lands, so the lists do not change mid-spin.
            scoreRankData = _phpInfo["ranklist"]["top"] as SimpleJSON.JSONArray;
            rewardTipsData = _phpInfo["rewardlist"] as SimpleJSON.JSONArray;
            rewardsData = _phpInfo["rewards"];
            _root.RefreshPurse(_phpInfo["purse"]);
            // Restarts the spin from rate 3 and maxRate 10; setting runState to 1 lets Update
            // animate.
            rate = 3;
            maxRate = 10;
            resultNum = _phpInfo["index"].AsInt;
            runState = 1;
        }
        // The "limitrotary" red-dot flag mirrors free-draw availability, and the broadcast lets
        // listeners refresh.
        if (freeStatus)
        {
            _root.RedModeulesInfo["limitrotary"].AsInt = 1;
        }
        else
        {
            _root.RedModeulesInfo["limitrotary"].AsInt = 0;
        }
        EventCenter.instance().asyn_send(this, "redTipsInfo", null);
    }

    private IEnumerator rewardwindow()
    {
        // Half-second pause after landing; resetting runState to 0 then re-enables every button.
        yield return new WaitForSeconds(0.5f);
        runState = 0;
        reward = new RewardData();
        reward.init(_root, rewardsData);
        // The reward window is a clone of RewardMC placed at the viewer's origin. It is registered
        // with the MVC manager as "C_RewardWindow" before it is built and filled.
        Transform tempMc = Instantiate(Viewer.RewardMC) as Transform;
        tempMc.parent = Viewer.transform;
        tempMc.localPosition = Vector3.zero;
        tempMc.localScale = Vector3.one;
        C_RewardWindow rewardControl = new C_RewardWindow();
        _root.MVCManagerInc.add_control("C_RewardWindow", rewardControl);
        rewardControl.Build(tempMc.gameObject, transform);
        rewardControl.Modeler.setInfo(reward);
        setScoreRank(scoreRankData);
        setRewardTips(rewardTipsData);
    }

    public void activityTimesCountDown()
    {
        // Runs once per second. At exactly 0 it clears the label and stops itself; otherwise it
        // shows the remaining time.
        if (activityTimes == 0)
        {
            Viewer.ActivityTimes.text = string.Empty;
            CancelInvoke("activityTimesCountDown");
        }
        else
        {
            Viewer.ActivityTimes.text = StringUtil.getFormatTimeCN(activityTimes);
        }
        activityTimes--;
    }

    public void freeTimesCountDown()
    {
        // At 0 it shows text 10577 and stops; otherwise it shows prefix 10576 plus the remaining
        // time.
        if (freeTimes == 0)
        {
            Viewer.FreeTimes.text = _root.getLanguageByCode(10577);
            CancelInvoke("freeTimesCountDown");
        }
        else
        {
            Viewer.FreeTimes.text = _root.getLanguageByCode(10576) + StringUtil.getFormatTime(freeTimes);
        }
        freeTimes--;
    }

    public void on_RunTenBtn_click(EventData e)
    {
        if (runState != 0)
        {
            SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10573));
            return;
        }
        // Ten draws are always paid with gold, even when a free draw is available.
        send_server(RequestType.gold, 10);
    }

    public void on_RunOneBtn_click(EventData e)
    {
        if (runState != 0)
        {
            SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10573));
            return;
        }
        // A single draw is free only when the last reply reported freeStatus.
        if (freeStatus)
        {
            send_server(RequestType.free, 1);
        }
        else
        {
            send_server(RequestType.gold, 1);
        }
    }

    private void setScoreRank(SimpleJSON.JSONArray _rankList)
    {
        // Rebuilt from scratch. Template 10575 gets the 1-based rank, a gender-colored nickname
        // and the score, so the second entry with score 500 fills $X$ with "2" and $Num$ with
        // "500".
        Viewer.ScoreRankInfo.Clear();
        int len = _rankList.Count;
        string template = _root.getLanguageByCode(10575);
        string line, userName;
        for (int i = 0; i < len; i++)
        {
            userName = HeroUtil.getUserNameColor(_rankList[i]["userinfo"]["gender"].AsInt) + _rankList[i]["userinfo"]["nickname"].Value;
            line = template.Replace("$X$", (i + 1).ToString()).Replace("$Name$", userName).Replace("$Num$", _rankList[i]["score"].Value);
            Viewer.ScoreRankInfo.Add(line);
        }
    }

    private void setRewardTips(SimpleJSON.JSONArray _rewardList)
    {
        int len = _rewardList.Count;
        Viewer.RewardInfo.Clear();
        string template = _root.getLanguageByCode(10574);
        string line;
        for (int i = 0; i < len; i++)
        {
            // Template 10574 has only $X$ (the nickname) filled; the star-colored reward name is
            // appended after it.
            line = template.Replace("$X$", _rewardList[i]["nickname"].Value) + getRewardName(_rewardList[i]["rewardinfo"].Value);
            Viewer.RewardInfo.Add(line);
        }
    }

    private string getRewardName(string _reward)
    {
        SimpleJSON.JSONNode rewardInfo = StringUtil.getRewardInfo(_root, _reward);
        // The color prefix comes from the reward's star count, followed by its name.
        return _root.getTextColorByStars(rewardInfo["stars"].AsInt) + rewardInfo["name"].Value;
    }

    private void Update()
    {
        if (runState == 1)
        {
            // Trace from a draw reply: 11 moves take maxRate from 10 to 21, so rate becomes 4 and
            // maxRate drops by 10 - 4/2 = 8 to 13. After 8 more moves rate is 5 and maxRate again
            // 13; at rate 6 it drops by 7 to 14. The gaps keep stretching until rate reaches 11.
            count++;
            if (count % rate == 0)
            {
                randomColumn = Random.Range(0, 3);
                maxRate++;
                if (maxRate > 20)
                {
                    rate++;
                    maxRate -= 10 - rate / 2;
                }
                if (rate > 10)
                {
                    // runState 2 stops the animation while the coroutine waits; the selector snaps
                    // to the result cell, offset 7 units down like every other selector position.
                    runState = 2;
                    Viewer.SelectObj.localPosition = new Vector3(itemPosX[resultNum % 3], itemPosY[resultNum / 3] - 7, 0f);
                    StartCoroutine(rewardwindow());
                }
                else
                {
                    // Until the spin ends, the selector jumps to a random column and row.
                    Viewer.SelectObj.localPosition = new Vector3(itemPosX[randomColumn], itemPosY[Random.Range(0, 3) % 3] - 7, 0f);
                }
            }
        }
    }

    private void initItemList(SimpleJSON.JSONArray dataList)
    {
        Transform itemTransform;
        Transform parentOfItems = Viewer.transform;
        C_CommonIcon iconControl;
        int column, row;
        // Positions exist for nine entries only, since itemPosY has three rows.
        int len = dataList.Count;
        for (int i = 0; i < len; i++)
        {
            column = i % 3;
            row = i / 3;
            // Each cell is a clone named by its index, scaled to 0.9, with its own icon controller
            // showing that entry's rewards.
            itemTransform = Instantiate(Viewer.RewardItem) as Transform;
            itemTransform.name = i.ToString();
            itemTransform.parent = parentOfItems;
            itemTransform.localPosition = new Vector3(itemPosX[column], itemPosY[row], 0f);
            itemTransform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            iconControl = new C_CommonIcon();
            iconControl.Build(itemTransform.gameObject, transform);
            iconControl.Modeler.setRewardInfo(dataList[i]["rewards"].Value);
        }
    }

    /// <summary>
    /// Numeric values are sent as the request's "type" field.
    /// </summary>
    private enum RequestType
    {
        init = 1,
        free = 2,
        gold = 3,
    }
}
