/*
 * Builds a list of fight-round rows from a report payload. initAllSoldiersInfo first indexes each
 * soldier's userinfo by user_id. initReportList then walks the first entry of allround, and for
 * each round builds a roundinfo node for a C_GuildFightItem. The node combines the defender army
 * found in sg_army and sg_point, the attacker's nickname and gender from the index, and the battle
 * id from the matching fightdata entry. The index must exist before the rows are built, which sets
 * the order inside init.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_GuildFightReport : ModelBase {
	public V_GuildFightReport Viewer;
	public C_GuildFightReport Controler;
	public ConnDB ConnDBInc;
	private JSONNode Info = new JSONClass();
	private int RoundNum;
	/// <summary>
	/// Maps user_id strings to userinfo nodes; filled once, in init.
	/// </summary>
	private JSONNode AllSoldiersInfo = new JSONClass();
	private bool IsShowReport;

	public M_GuildFightReport() {}
	
	public void init(JSONNode _json, bool _isShowReport) {
		IsShowReport = _isShowReport;
		ConnDBInc = _root.ConnDBInc;
		AddBtnEvent();
		Info = _json;
		initAllSoldiersInfo();
		initReportList();
	}

	private void AddBtnEvent() {
		Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
	}

	//初始化战报层
	private void initReportList() {
		JSONArray roundArray = Info["minireporter"]["allround"][0] as JSONArray;
		RoundNum = roundArray.Count;
		for(int i=0;i<RoundNum;i++){
			Transform item = (Transform)Object.Instantiate(Viewer.ReportItem);
			item.parent = Viewer.Node;
			item.localPosition = Vector3.zero;
			item.localScale = Vector3.one;
			item.gameObject.name = i+"";
			C_GuildFightItem itemControl = new C_GuildFightItem();
			itemControl.Build(item.gameObject,this.transform);
			JSONNode _jsData = new JSONClass();
			// fightdata is a comma list matched to rounds by position; entry i is split on '|' and
			// its field 3 becomes the battle id.
			string fightData = (string)Info["teamcopyteaminfo"]["fightdata"];
			string[] fightDataArray = fightData.Split(new char[]{','});
			string armyId = (string)Info["minireporter"]["allround"][0][i]["defender"]["army_id"];
			int armyNum;
			// If army_id is not numeric, TryParse leaves armyNum at 0, and the lookups below use
			// id = 0.
			int.TryParse(armyId, out armyNum);
			
			_jsData["roundinfo"]["defendername"] = db_get("sg_army","name","id = "+ armyNum);
			// The army's pointid leads to the point row whose headicon and army_ids0 lists are
			// both comma separated and read by matching position.
			string pid = db_get("sg_army","pointid","id = "+ armyNum);
			string ficon = db_get("sg_point","headicon","id = "+ pid);
			string army_ids = db_get("sg_point","army_ids0","id = "+ pid);
			string attackerId = (string)Info["minireporter"]["allround"][0][i]["attacker"]["user_id"];
			
			// For example, army_id "12" with army_ids0 "10,12,15" gives order 1, so the second
			// headicon entry is used.
			_jsData["roundinfo"]["defendericon"] = getArmyIcon(getArmyOrder(armyId,army_ids),ficon);
			_jsData["roundinfo"]["attackername"] = getSoldierName(attackerId);
			// Gender is stored as a string and parsed to an int for the icon lookup.
			_jsData["roundinfo"]["attackericon"] = HeroUtil.getUserIconSpriteName(int.Parse(getSoldierGender(attackerId)));
			string[] fightArray = fightDataArray[i].Split(new char[]{'|'});
			_jsData["roundinfo"]["battleid"] = fightArray[3];
			_jsData["roundinfo"]["result"] = Info["minireporter"]["allround"][0][i]["winner"];
			// Rounds are shown numbered from 1.
			_jsData["roundinfo"]["round"] = (i+1)+"";
			
			itemControl.Modeler.init(_jsData,IsShowReport);
		}
	}

	private void initAllSoldiersInfo() {
		JSONArray allSoliderArray = Info["minireporter"]["allsoldiers"] as JSONArray;
		int len = allSoliderArray.Count;
		for(int i=0;i<len;i++){
			string id = (string)allSoliderArray[i]["user_id"];
			AllSoldiersInfo[id] = allSoliderArray[i]["userinfo"];
		}
	}

	/// <summary>
	/// 数据库查询
	/// </summary>
	/// <param name="_dbname">Data.</param>
	private string db_get(string _dbname,string _col,string _condition){
		string sql = "select "+ _col +" from "+_dbname+" where "+_condition;
		SQLiteQuery qr = new SQLiteQuery(ConnDBInc.DB, sql);
		string result = qr.GetAllData()[0][_col].Value;
		qr.Release();
		qr=null;
		return result;
	}

	//获取对方战队当前是第几个兵团
	private int getArmyOrder(string _id, string _ids) {
		// Returns 0 when the id is not found, so an unknown army takes the first icon.
		List<string> _idsList = StringUtil.string_split(_ids, ",");
		for(int i=0; i<_idsList.Count; i++){
			if(_idsList[i].Equals(_id))
				return i;
		}
		return 0;
	}

	//获取兵团头像
	private string getArmyIcon(int _n, string _icons) {
		List<string> icons = StringUtil.string_split(_icons, ",");
		return icons[_n];
	}
	
	//获取士兵姓名
	private string getSoldierName(string _id){
		return (string)AllSoldiersInfo[_id]["nickname"];
	}
		
	//取得士兵性别
	private string getSoldierGender(string _id){
		return (string)AllSoldiersInfo[_id]["gender"];
	}

	//关闭按钮回调
	private void on_CloseBtn_click(EventData e) {
		// Removes the control under the same name C_GuildCopyWin used to register it.
		_root.MVCManagerInc.del_control("C_GuildFightReport");
	}

	public void Destroy(){
		
	}
}
