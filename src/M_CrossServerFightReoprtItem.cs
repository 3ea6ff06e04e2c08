/*
 * Fills one row of a fight report and turns a click on it into a replay request. setInfo sets the
 * stage and round label, marks the winning and losing side, and shows each player's head and name.
 * It also keeps the values the click handler needs. SetClickTypePage stores the jump parameters.
 * Both must run before the click, which sends the click type to C_BattleProxy first and then a
 * 47-9 request.
 */
using UnityEngine;

public class M_CrossServerFightReoprtItem : ModelBase {
	
	public V_CrossServerFightReoprtItem Viewer;
	public C_CrossServerFightReoprtItem Controler;

    /// <summary>
    /// 0 when the winner id equals the attacker id, otherwise 1.
    /// </summary>
    private int winner = 0;//0为左边胜了，1为右边胜
    private string match_id;
    private string reporter_id;
    private int clickType;      //点击请求的类型
    private int currentTeamIndex;   //当前的页码
    private string final01user;
    private string attackerName;
    private string defenderName;
    private string fightresult;
    private string round;
    private int jumpPrepareOrOverMark;  //跳转类型
    

	public M_CrossServerFightReoprtItem ()
	{
	}
#region 消息处理函数
    public void init()
    {
        Viewer.SeeFightProgress.onClick.Add(new EventDelegate(this,"on_SeeFightProgress_click", new EventData(this, null)));
    }
    public void Destroy()
    {
    }
    /// <summary>
    /// The keys below match those M_CrossServerFightResult reads from
    /// M_BattleProxy.SelectPointData: code 47-9, data.fightresult, attackerName, defenderName and
    /// match_id, plus currentpage and jumpType at the top level. The click type is sent before the
    /// data request.
    /// </summary>
    public void on_SeeFightProgress_click(EventData e)
    {
        SimpleJSON.JSONNode req = new SimpleJSON.JSONClass();
        req["code"] = "47-9";
        req["data"]["match_id"] = match_id;
        req["data"]["final01user"] = final01user;
        req["data"]["attackerName"] = attackerName;
        req["data"]["defenderName"] = defenderName;
        req["data"]["fightresult"] = fightresult;
        req["data"]["reporter_id"] = reporter_id;
        req["data"]["round"] = round;
        // currentpage and jumpType sit at the top level, not under data, because the result screen
        // reads them there.
        req["currentpage"].AsInt = currentTeamIndex;
        req["jumpType"].AsInt = jumpPrepareOrOverMark;

        SimpleJSON.JSONNode data = new SimpleJSON.JSONClass();
        data["typevalue"].AsInt = clickType;
        _root.MVCManagerInc.send("C_BattleProxy", "setClickType", data);
        _root.MVCManagerInc.send("C_BattleProxy", "get_data", req);
    }
    #endregion

    public void setInfo(SimpleJSON.JSONNode _reportInfo, SimpleJSON.JSONArray _userInfo, SimpleJSON.JSONNode _matchinfo)
    {
        // Only the first entry of matchinfo.final01user is kept.
        final01user = _matchinfo["final01user"][0].Value;

        string race = _reportInfo["race"].Value;
        round = _reportInfo["round"].Value;
        match_id = _reportInfo["match_id"];
        reporter_id = _reportInfo["reporter_id"];
        // The result is taken from the attacker's side: with attacker 101 and winner 101 it is
        // "win"; with winner 202 it is "loss".
        if (_reportInfo["winner"].AsInt == _reportInfo["attacker"].AsInt)
        {
            fightresult = "win";
        }else
        {
            fightresult = "loss";
        }
        // The race picks the stage prefix text, and round is put into the {0} slot of text 10912.
        // final01 and end share one prefix, and any other race leaves FightNum unchanged.
        switch (race)
        {
            case "final32": Viewer.FightNum.text = _root.getLanguageByCode(10911) + _root.getLanguageByCode(10912).Replace("{0}", round); break;
            case "final16": Viewer.FightNum.text = _root.getLanguageByCode(10393) + _root.getLanguageByCode(10912).Replace("{0}", round); break;
            case "final08": Viewer.FightNum.text = _root.getLanguageByCode(10392) + _root.getLanguageByCode(10912).Replace("{0}", round); break;
            case "final04": Viewer.FightNum.text = _root.getLanguageByCode(10391) + _root.getLanguageByCode(10912).Replace("{0}", round); break;
            case "final03": Viewer.FightNum.text = _root.getLanguageByCode(10913) + _root.getLanguageByCode(10912).Replace("{0}", round); break;
            case "final02": Viewer.FightNum.text = _root.getLanguageByCode(10390) + _root.getLanguageByCode(10912).Replace("{0}", round); break;
            case "final01":
            case "end":
                Viewer.FightNum.text = _root.getLanguageByCode(10389) + _root.getLanguageByCode(10912).Replace("{0}", round);
                break;
        }

        //胜负
        if (_reportInfo["winner"].AsInt == _reportInfo["attacker"].AsInt)
        {
            winner = 0;
            Viewer.WinLeftT.active = true;
            Viewer.LoseRightT.active = true;
        }
        else
        {
            winner = 1;
            Viewer.LoseLeftT.active = true;
            Viewer.WinRightT.active = true;
        }

        //当两个玩家的user_id=attacker,= defender路上图片和名字
        for (int i = 0; i < _userInfo.Count; i++)
        {
            if (_reportInfo["attacker"].AsInt == _userInfo[i]["user_id"].AsInt)
            {
                // A positive dress_id uses the dress-based icon with gender; otherwise the head
                // picture comes from the hero table.
                if (_userInfo[i]["dress_id"].AsInt > 0)
                {
                    Viewer.HeadLeft.spriteName = HeroIconUtil.getHeadPicByOther(_userInfo[i]["dress_id"].AsInt, _userInfo[i]["gender"].AsInt, _root);
                }
                else
                {
                    Viewer.HeadLeft.spriteName = LoadHeadPicByHeroID(_userInfo[i]["hero_id"].AsInt);
                }
                Viewer.NameLeft.text = _userInfo[i]["nickname"];
                attackerName = _userInfo[i]["nickname"];
            }
            if (_reportInfo["defender"].AsInt == _userInfo[i]["user_id"].AsInt)
            {
                if (_userInfo[i]["dress_id"].AsInt > 0)
                {
                    Viewer.HeadRight.spriteName = HeroIconUtil.getHeadPicByOther(_userInfo[i]["dress_id"].AsInt, _userInfo[i]["gender"].AsInt, _root);
                }
                else
                {
                    Viewer.HeadRight.spriteName = LoadHeadPicByHeroID(_userInfo[i]["hero_id"].AsInt);
                }
                Viewer.NameRight.text = _userInfo[i]["nickname"];
                defenderName = _userInfo[i]["nickname"];
            }

        }
    }
    //跳转页面
    public void SetClickTypePage(SimpleJSON.JSONNode _info)
    {
        this.clickType = _info["typevalue"].AsInt;
        this.currentTeamIndex = _info["curClassIndex"].AsInt;
        this.jumpPrepareOrOverMark = _info["jumpType"].AsInt;
    }
    
    /// <summary>
    /// Returns the headpic of the last row found for the hero id, or an empty string when no row
    /// matches; the query is released after reading.
    /// </summary>
    public string LoadHeadPicByHeroID(int hero_id)
    {
        string picid = string.Empty;
        string sql = "SELECT * FROM sg_hero WHERE id = " + hero_id;
        SQLiteQuery q = new SQLiteQuery(_root.ConnDBInc.DB, sql);
        while (q.Step())
        {
            
            picid = q.GetString("headpic");
            
        }
        q.Release();
        return picid;
    }
}
