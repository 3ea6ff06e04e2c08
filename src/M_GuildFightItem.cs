/*
 * Renders one round of a guild fight from a prepared roundinfo node: a round label, both names and
 * icons, and win and lose markers chosen by whether result equals "attacker". When built with the
 * report flag on, it keeps the round's battleid, and a click sends a battle request for that id to
 * C_BattleProxy.
 */
using UnityEngine;
using SimpleJSON;

public class M_GuildFightItem : ModelBase {
	public V_GuildFightItem Viewer;
	public C_GuildFightItem Controller;
	
	/// <summary>
	/// Decides whether the replay marker shows and whether the click is wired, so init sets it
	/// before calling initView and AddEventListener.
	/// </summary>
	private bool IsShowReport = false;
	private string ReportId = "";

	public M_GuildFightItem() {}
	
	public void init(JSONNode _json , bool _isShowReport) {
		IsShowReport = _isShowReport;
		initView(_json);
		AddEventListener();
	}

	private void AddEventListener() {
		if (IsShowReport) {
			Viewer.FightInfoBtn.onClick.Add (new EventDelegate (this, "on_click", new EventData (this, null)));
		}
	}

	//初始化预制体
	private void initView(JSONNode _json) {
		Viewer.RoundNum.text = string.Format(_root.getLanguageByCode(10912),_json["roundinfo"]["round"].Value);
		Viewer.LeftName.text = _json["roundinfo"]["attackername"];
		Viewer.RightName.text = _json["roundinfo"]["defendername"];
		Viewer.LeftIconMc.spriteName = _json["roundinfo"]["attackericon"].Value;
		Viewer.RightIconMc.spriteName = _json["roundinfo"]["defendericon"].Value;
		// Any other result value, including a missing one, marks the right side as the winner.
		if(_json["roundinfo"]["result"].Value.Equals("attacker")){
			Viewer.WinLeftMc.gameObject.SetActive(true);
			Viewer.LoseRightMc.gameObject.SetActive(true);
		}else{
			Viewer.WinRightMc.gameObject.SetActive(true);
			Viewer.LoseLeftMc.gameObject.SetActive(true);
		}
		Viewer.FightInfoMc.gameObject.SetActive(IsShowReport);
		if (IsShowReport) {
			ReportId = _json["roundinfo"]["battleid"];
		}
	}

	//展开回放按钮
	private void on_click(EventData e) {
		JSONNode cmdData = new JSONClass();
		cmdData["code"] = "11-6";
		cmdData["round"] = "0";
		//为了用接口获取战报，必须给战报
		cmdData["reporter_id"] = ReportId;
		//强制播放战报，必须给战报发送者的id
		cmdData["send_user_id"] = "00000";
		// 2 是帮派回放 > battle/BattleProxy
		cmdData["IsMinera"] = "2";
		_root.MVCManagerInc.send("C_BattleProxy","get_data",cmdData);
	}

	public void Destroy(){}
}
