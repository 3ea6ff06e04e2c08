/*
 * Fills a fight result window from a JSON payload: the first fighter's nickname on the left, a
 * name read from the local sg_teamcopy table by teamcopy_id on the right, and one reward icon for
 * each comma-separated entry in rewarddata. init must run first, because it wires the buttons and
 * stores the payload and database connection that InitMainView and db_get read. Every button click
 * goes through on_click. That either opens a fight report built from the same payload, or removes
 * this window and two related controls from the MVC manager.
 */
using UnityEngine;
using SimpleJSON;

public class M_GuildCopyWin : ModelBase {
	public V_GuildCopyWin Viewer;
	public C_GuildCopyWin Controler;

	/// <summary>
	/// Whole payload given to init; kept so on_click can hand it to the report window.
	/// </summary>
	private JSONNode Info;
	private ConnDB ConnDBInc;

	public M_GuildCopyWin() {}
	
	public void init(JSONNode _json) {
		AddEventListener();
		Info = _json;
		ConnDBInc = _root.ConnDBInc;
		InitMainView();
	}

	public void AddEventListener() {
		Viewer.CheckReportBtn.onClick.Add (new EventDelegate (this, "on_click", new EventData (this, "CheckReport")));
		Viewer.SendReportBtn.onClick.Add (new EventDelegate (this, "on_click", new EventData (this, "SendReport")));
		Viewer.ConfirmBtn.onClick.Add (new EventDelegate (this, "on_click", new EventData (this, "Confirm")));
	}

	//初始化主体预制
	public void InitMainView() {
		//设置左右姓名
		Viewer.LeftName.text = Info["teamcopyteaminfo"]["fightuserlist"][0]["userinfo"]["nickname"];
		int id = Info["teamcopyteaminfo"]["teamcopy_id"].AsInt;
		string copyname = db_get("sg_teamcopy","name","id = "+ id);
		Viewer.RightName.text = copyname;
		//设置奖励
		Viewer.GoldNum.text = "0";
		Viewer.LinStoneNum.text = "0";
		Viewer.ExpNum.text = "0";
		// Icons are built only when rewarddata is present; for example, "a,b" gives two icons,
		// named item0 and item1.
		if (Info["teamcopyteaminfo"]["rewarddata"] != null) {
			string[] reward = Info["teamcopyteaminfo"]["rewarddata"].Value.Split(',');
			for (int i=0; i<reward.Length; i++)
			{
				string rewardStr = reward[i];
				Transform item = (Transform)Object.Instantiate(Viewer.CommonIcon);
				item.name = "item" + i;
				item.parent = Viewer.RewardNode;
				item.localPosition = Vector3.zero;
				item.localScale = Vector3.one;
				// Each clone gets its own controller, built on it, and setRewardInfo receives one
				// raw entry string.
				C_CommonIcon rewardcomp = new C_CommonIcon();
				rewardcomp.Build(item.gameObject,this.transform);
				rewardcomp.Modeler.setRewardInfo(rewardStr);
			}
			// The grid and scroll view are reset once, after every icon has been parented, so the
			// layout covers all the new children.
			Viewer.Grid.Reposition ();
			Viewer.ScrollView.ResetPosition();		
		}
	}

	public void on_click(EventData e) {
		switch (e.Name){
		case "CheckReport":
			C_GuildFightReport reportCtrl = new C_GuildFightReport();
			// The report window reads the same payload this window got, and is registered under
			// the name its own close button later removes.
			reportCtrl.Build(Viewer.transform,Info,true);
			_root.MVCManagerInc.add_control("C_GuildFightReport",reportCtrl);
			break;
		case "SendReport":
			break;
		case "Confirm":
			// Confirm closes the whole chain of guild copy controls, this one included.
			_root.MVCManagerInc.del_control("C_GuildCopyWin");
			_root.MVCManagerInc.del_control("C_GuildCopyFight");
			_root.MVCManagerInc.del_control("C_GuildCopyPoint_Captain");
			break;
		}
	}

	/// <summary>
	/// Builds the SELECT by joining strings and returns the column from the first row;
	/// db_get("sg_teamcopy","name","id = 7") runs "select name from sg_teamcopy where id = 7".
	/// </summary>
	private string db_get(string _dbname,string _col,string _condition){
		string sql = "select "+ _col +" from "+_dbname+" where "+_condition;
		SQLiteQuery qr = new SQLiteQuery(ConnDBInc.DB, sql);
		string result = qr.GetAllData()[0][_col].Value;
		qr.Release();
		qr=null;
		return result;
	}

	public void Destroy(){
		
	}
}
