/*
 * Shows one guild row and lets the user apply to that guild or cancel an application. setInfo
 * keeps the row's status, team id and list index. A click asks the C_GuildCreate model to send the
 * request with that index. When the reply arrives, that model calls refreshBtn, which flips status
 * between "applied" and "guest" and swaps the label.
 */
using UnityEngine;
using SimpleJSON;

public class M_GuildCreateItem : ModelBase {
	public V_GuildCreateItem Viewer;
	public C_GuildCreateItem Controler;
	/// <summary>
	/// Only "applied" and "guest" give the button a label and an action; any other status leaves
	/// the label as it is and makes clicks do nothing.
	/// </summary>
	private string status;
	private int team_id;
	private int index;

	public M_GuildCreateItem() {}
	
	public void init() {
		Viewer.Btn.onClick.Add(new EventDelegate(this,"on_Btn_click",new EventData(this,null)));
	}

	/// <summary>
	/// 申请或退出按钮回调
	/// </summary>
	/// <param name="e">E.</param>
	public void on_Btn_click(EventData e)
	{
		M_GuildCreate Modeler = (_root.MVCManagerInc.get_model("C_GuildCreate") as M_GuildCreate);
		if (status == "applied")
		{
			Modeler.join_leave_guild(team_id,"cancel",index);
		}
		else if (status == "guest")
		{
			Modeler.join_leave_guild(team_id,"apply",index);
		}
	}

	//设置信息
	public void setInfo(JSONNode info,int mIndex,int tag)
	{
		index = mIndex;
		status = (string)info["status"];
		team_id = info["id"].AsInt;
		Viewer.Name.text = (string)info["name"];
		Viewer.Level.text = (string)info["level"];
		Viewer.Notice.text = (string)info["intro"];
		Viewer.Ranking.text = (string)info["ranking"];
		// For example, members 12 and maxmembers 30 show as "12/30".
		Viewer.Members.text = (string)info["members"] + "/" + (string)info["maxmembers"];
		Viewer.Power.text = (string)info["strength"];
		Viewer.LeaderName.text = (string)info["userinfo"]["nickname"];
		Viewer.LeaderLevel.text = (string)info["userinfo"]["level"];
		//按钮label判断
		if (status == "applied")
		{
			Viewer.BtnLabel.text = _root.getLanguageByCode(10227);
		}
		else if (status == "guest")
		{
			Viewer.BtnLabel.text = _root.getLanguageByCode(10228);
		}
		//建帮界面btn显隐藏
		if (tag == 0) Viewer.Btn.gameObject.SetActive(false);
		else Viewer.Btn.gameObject.SetActive(true);
	}

	public void refreshBtn()
	{
		if (status == "applied")
		{
			status = "guest";//设置反馈后立即改变btn上的状态
			Viewer.BtnLabel.text = _root.getLanguageByCode(10228);
		}
		else if (status == "guest")
		{
			status = "applied";
			Viewer.BtnLabel.text = _root.getLanguageByCode(10227);
		}
	}
}
