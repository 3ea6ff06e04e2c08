/*
 * Fills one row of the team-copy point list and handles its two buttons. initData records the
 * row's team id and a type (2 when the row's user is the given captain id, otherwise 1), then
 * shows or hides the join, fight and waiting indicators. Join sends request 43-5 with the stored
 * id; fight delegates to the captain point model's fight.
 */
using UnityEngine;
using SimpleJSON;

public class M_GuildCopyPointItem : ModelBase 
{
    public C_GuildCopyPointItem Controler;
    public V_GuildCopyPointItem Viewer;
    private int team_num_limit;
    private int type;
    private string team_copy_team_id = string.Empty;


	public void init()
	{
        Viewer.JoinBtn.onClick.Add(new EventDelegate(this, "on_join_click", new EventData(this, null)));
        Viewer.FightBtn.onClick.Add(new EventDelegate(this, "on_fight_click", new EventData(this, null)));
	}


    void on_join_click()
    {

		

        var code = "43-5";
        var data = new JSONClass();
        // Uses the id stored by initData; before that it is an empty string.
        data["team_copy_team_id"] = team_copy_team_id;
        var _json = new JSONClass();
        _json["code"] = code;
        _json["data"] = data;

        _root.NetProxyInc.send_to_socket_php(_json, true);
    }

    void on_fight_click()
    {
        var m = _root.MVCManagerInc.get_model("C_GuildCopyPoint_Captain") as M_GuildCopyPoint;
        m.fight();
    }

    public void initData(JSONNode data, int index,string capterid, int nowPlayerNum,int playLimitNum)
    {
        var user_id = (string)data["user_id"];
        // Type 2 marks the row whose user_id equals the captain id passed in.
        type = capterid.Equals(user_id)?2:1;
        team_copy_team_id = data["id"];
        Viewer.Number.text = index.ToString();
        var info = data["userinfo"];
        Viewer.TeamName.text =string.Format(_root.getLanguageByCode(11002),info["nickname"].Value);
        Viewer.CaptainName.text = info["nickname"];
        Viewer.CaptainLevel.text = info["level"];
        
		// A guild name, when present, is shown in 【】 brackets; otherwise the label is cleared.
		if (info["teaminfo"]["name"] != null) {
			Viewer.GuildName.text = "【" + info["teaminfo"]["name"] + "】";
		} else {
			Viewer.GuildName.text = string.Empty;
		}
        Viewer.FightValue.text = info["strength"];
        
        Viewer.UserIcon.spriteName = HeroUtil.getUserIconSpriteName(info["gender"].AsInt);

        if (type == 1)
        {
            // Captain id "0" comes from the list view, where each row is a joinable team with a
            // member count; in the team view, non-leader rows hide join and the first line.
            if ("0".Equals(capterid) )
            {
                Viewer.JoinBtn.gameObject.SetActive(true);
                Viewer.TeamsNum.text = string.Format(_root.getLanguageByCode(11001), nowPlayerNum, playLimitNum);

            }
            else
            {
                Viewer.JoinBtn.gameObject.SetActive(false);
                Viewer.FirstLine.SetActive(false);
            }
             Viewer.WaitFightBtn.SetActive(false);
             Viewer.FightBtn.gameObject.SetActive(false);
        }
        else
        {
            var my_id = (string)_root.UserInfo["user_id"];
            // In the leader's row, the fight button shows only when the current user is that
            // leader; otherwise the waiting indicator shows.
            if (my_id.Equals(capterid))
            {
                Viewer.FightBtn.gameObject.SetActive(true);
                Viewer.WaitFightBtn.SetActive(false);
            }
            else
            {
                Viewer.WaitFightBtn.SetActive(true);
            }
			Viewer.FirstLine.SetActive(true);
            Viewer.JoinBtn.gameObject.SetActive(false);
            Viewer.TeamsNum.text = string.Format(_root.getLanguageByCode(11001), nowPlayerNum, playLimitNum);

        }
    }
	
	public void Destroy()
	{
	
	}
}
