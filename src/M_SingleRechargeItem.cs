/*
 * Model for one row of the single-recharge activity list. setItemInfo fills the title, progress
 * text, time range, icon and reward text from one activity node. It also stores the row index as
 * the id and sets the button state from status and candraw. The reward button sends code 38-23
 * with type 2 and that index, so setItemInfo must run first; before that the id is an empty
 * string.
 */
using UnityEngine;

public class M_SingleRechargeItem : ModelBase
{
    /// <summary>
    /// 主控制器
    /// </summary>
    public C_SingleRechargeItem Controler;
    /// <summary>
    /// 主视图
    /// </summary>
    public V_SingleRechargeItem Viewer;

    private bool CanDraw;
    private string ActvitityId = string.Empty;

    public M_SingleRechargeItem()
    {
    }

    public void init()
    {
        this.Viewer.RewardBtn.onClick.Add(new EventDelegate(this, "on_GerReward_Click", new EventData(this, null)));
    }

    public void on_GerReward_Click(EventData e)
    {
        SimpleJSON.JSONNode request = new SimpleJSON.JSONClass();
        request["code"] = "38-23";
        request["data"]["type"] = "2";
        request["data"]["index"] = ActvitityId;
        _root.NetProxyInc.send_to_socket_php(request, true);
    }

    public void setItemInfo(SimpleJSON.JSONNode ItemInfo, int Index)
    {
        Viewer.ActivityTitle.text = ItemInfo["name"];
        // The description ends with the progress in brackets: desc "Pay", current 3 and target 5
        // give "Pay(3/5)".
        Viewer.ActivityDes.text = (string)ItemInfo["desc"] + "(" + (string)ItemInfo["current"] + "/" + (string)ItemInfo["target"] + ")";
        // starttime and endtime must be numeric strings, since long.Parse throws otherwise; the
        // range is shown as start~end.
        Viewer.ActivityTime.text = DateTimeUtil.time_to_string_e8_short(long.Parse(ItemInfo["starttime"])) + "~" + DateTimeUtil.time_to_string_e8_short(long.Parse(ItemInfo["endtime"]));
        Viewer.IconSprite.spriteName = ItemInfo["icoin"];
        Viewer.IconSprite.gameObject.SetActive(true);
        // The id sent on claim is the row's position in the list, not a field of the activity.
        ActvitityId = Index.ToString();
        CanDraw = ItemInfo["candraw"].AsBool;
        setButtonStatus(ItemInfo["status"].AsBool, CanDraw);
        setRewardData(ItemInfo["rewarddata"]);
    }

    public void setButtonStatus(bool Status, bool Draw)
    {
        // Status true with candraw true enables the button. Both false greys it and shows
        // FinishTip. Status false with candraw true greys it without FinishTip. Status true with
        // candraw false matches no branch and leaves the button as it was.
        if (Status == true && Draw == true)
        {
            Viewer.RewardBtnColor.ResetColor();
            Viewer.RewardBtnCollider.enabled = true;
            Viewer.RewardBtnTips.text = "领取奖励";
            Viewer.FinishTip.gameObject.SetActive(false);
        }
        else if (Status == false && Draw == false)
        {
            Viewer.RewardBtnColor.ChangeGrey();
            Viewer.RewardBtnCollider.enabled = false;
            Viewer.RewardBtnTips.text = "已领取";
            Viewer.FinishTip.gameObject.SetActive(true);
        }
        else if (Status == false && Draw == true)
        {
            Viewer.RewardBtnColor.ChangeGrey();
            Viewer.RewardBtnCollider.enabled = false;
            Viewer.RewardBtnTips.text = "未完成";
            Viewer.FinishTip.gameObject.SetActive(false);
        }
    }

    public void setRewardData(string RewardData)
    {
        // Each comma-separated entry becomes name, "x" and count, followed by a space. For
        // example, two entries resolving to Gold 100 and Gem 5 give "Goldx100 Gemx5 ", with a
        // trailing space.
        string[] _RewardListArray = RewardData.Split(','); ;
        string info = string.Empty;
        for (int i = 0; i < _RewardListArray.Length; i++)
        {
            SimpleJSON.JSONNode rewardData = StringUtil.getRewardInfo(_root, _RewardListArray[i]);
            string _rewards = (string)rewardData["name"]+"x"+(string)rewardData["count"];
            info += _rewards + " ";
        }
        Viewer.ActivityReward.text = info;
    }

    public void Destroy()
    {
    }
}
