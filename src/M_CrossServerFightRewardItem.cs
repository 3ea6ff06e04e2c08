/*
 * Shows one reward row and claims it. setInfo builds the title from the race, disables the button
 * when a reward time is already set, and shows the current player's own head and name. A click
 * disables the button and sends 47-12 with the match id and race. The reply refreshes the purse,
 * shows the rewards and pops a tip.
 */
using UnityEngine;

public class M_CrossServerFightRewardItem : ModelBase {
	
	public V_CrossServerFightRewardItem Viewer;
	public C_CrossServerFightRewardItem Controler;

    private string match_id;
    private string race;

	public M_CrossServerFightRewardItem ()
	{
	}
#region 消息处理函数
    public void init()
    {        
        Viewer.getRewardBtn.onClick.Add(new EventDelegate(this, "on_getRewardBtn_click", new EventData(this, null)));
        EventCenter.instance().asyn_add(this, "Php_47_12");
    }
    public void Destroy()
    {       
        EventCenter.instance().remove(this, "Php_47_12");

    }
    #endregion

    public void Php_47_12(EventData e)
    {
        SimpleJSON.JSONNode dataInfo = ((SimpleJSON.JSONNode)e.Data)["content"];
        // The purse is refreshed from the reply before the rewards are shown.
        this._root.RefreshPurse(dataInfo["purse"]);
        SimpleJSON.JSONNode _reward = dataInfo["rewards"];
        RewardData re = new RewardData();
        re.init(_root, _reward);

        SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10909));
    }

    public void setInfo(SimpleJSON.JSONNode _rewardInfo)
    {
        match_id = _rewardInfo["match_id"].Value;
        race = _rewardInfo["race"].Value;
        int titleCode = 0;
        // The race picks the tier title code. For example "final08" gives 10404, so the title is
        // texts 10910, 10404 and 10409 joined. final01 and end share a code, and unknown races
        // fall back to the same code as finalall.
        switch (race)
        {
            case "finalall": titleCode = 10907; break;
            case "final32": titleCode = 10406; break;
            case "final16": titleCode = 10405; break;
            case "final08": titleCode = 10404; break;
            case "final04": titleCode = 10403; break;
            case "final02": titleCode = 10402; break;
            case "final01":
            case "end":
                titleCode = 10401;
                break;
            default: titleCode = 10907; break;
        }
        Viewer.rewardTitle.text = _root.getLanguageByCode(10910) + _root.getLanguageByCode(titleCode) + _root.getLanguageByCode(10409);
        // A positive rewardtime disables the button at setup, the same as after a click.
        if (_rewardInfo["rewardtime"].AsInt > 0)
        {
            ForbidButton();
        }
        // Gender 0 picks one sprite and any other value the other; the head and name come from the
        // current user, not from the reward entry.
        Viewer.headPic.spriteName = _root.UserInfo["gender"].AsInt == 0 ? "nvzhu" : "nanzhu";
        Viewer.name.text = _root.UserInfo["nickname"].Value;
	}

    public void on_getRewardBtn_click(EventData e)
    {
        // The button is disabled before the request is sent, so a second click cannot send it
        // again.
        ForbidButton();
        SimpleJSON.JSONNode _req = new SimpleJSON.JSONClass();
        _req["code"] = "47-12";
        _req["data"]["match_id"] = match_id;
        _req["data"]["race"] = race;
        this._root.NetProxyInc.send_to_socket_php(_req, true);
    }

    private void ForbidButton()
    {
        // The collider, the UIButton component and its isEnabled flag are all turned off, then the
        // sprite is tinted to show the disabled state.
        Viewer.getRewardBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
        Viewer.getRewardBtn.gameObject.GetComponent<UIButton>().enabled = false;
        Viewer.getRewardBtn.gameObject.GetComponent<UIButton>().isEnabled = false;

        Viewer.getRewardBtn.gameObject.GetComponent<UISprite>().color = Color.blue;
    }
}
