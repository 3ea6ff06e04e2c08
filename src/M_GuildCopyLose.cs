/*
 * Drives the defeat screen shown after a team-copy fight. init stores the fight result JSON, wires
 * seven button handlers and fills the two name labels: the left one from the first fighter's
 * nickname, the right one from a local SQLite lookup of the copy's name. Most buttons send the
 * player to another screen by adding a controller from the root config and then removing
 * "C_GuildCopyLose". The report button opens a report on top of this view. Confirm closes this
 * screen together with the fight screen and the captain point screen.
 */
using UnityEngine;
using SimpleJSON;

//  战斗失败界面
public class M_GuildCopyLose : ModelBase {

	public C_GuildCopyLose Controler;
	
	public V_GuildCopyLose Viewer;

	private JSONNode Info;

    private ConnDB ConnDBInc;
	
	public void init(JSONNode _json)
	{
		// Handlers are wired before Info is set; they only read Info when clicked, so this order
		// works.
		AddEventListener();

        // ConnDBInc must be assigned before InitView, because db_get runs its query through it.
        ConnDBInc = _root.ConnDBInc;

        Info = _json;

		InitView();
	}
	

	public void AddEventListener()
	{
		Viewer.StrongerBtn.onClick.Add(new EventDelegate(this, "on_StrongerBtn_click", new EventData(this, null)));
		Viewer.TrainBtn.onClick.Add(new EventDelegate(this, "on_TrainBtn_click", new EventData(this, null)));
		Viewer.EquipBtn.onClick.Add(new EventDelegate(this, "on_EquipBtn_click", new EventData(this, null)));
		Viewer.ArtifactBtn.onClick.Add(new EventDelegate(this, "on_ArtifactBtn_click", new EventData(this, null)));
		Viewer.CheckReportBtn.onClick.Add(new EventDelegate(this, "on_CheckReportBtn_click", new EventData(this, null)));
		Viewer.ReplayBtn.onClick.Add(new EventDelegate(this, "on_ReplayBtn_click", new EventData(this, null)));
		Viewer.ConfirmBtn.onClick.Add(new EventDelegate(this, "on_ConfirmBtn_click", new EventData(this, null)));
	}

	void InitView()
	{
        Viewer.LeftName.text = (string)Info["teamcopyteaminfo"]["fightuserlist"][0]["userinfo"]["nickname"];
        string _dbid = Info["teamcopyteaminfo"]["teamcopy_id"].Value;
        long _id;
        // The TryParse result is not checked; if the id is not numeric, _id stays 0 and the lookup
        // asks for "id = 0".
        long.TryParse(_dbid, out _id);
        string _name = db_get("sg_teamcopy","name","id = "+_id);
        Viewer.RightName.text = _name;
	}
	
	//数据库取值
    string db_get(string _dbname, string _col, string _condition){
        // Builds the query by string concatenation, e.g. db_get("sg_teamcopy","name","id = 7")
        // gives "select name from sg_teamcopy where id = 7"; only the first row's column is
        // returned.
        string str = "select " + _col + " from " + _dbname + " where " + _condition;
        SQLiteQuery qr = new SQLiteQuery(ConnDBInc.DB, str);
        string _value = qr.GetAllData()[0][_col].Value;
        qr.Release();qr = null;
        return _value;
    }
	void on_StrongerBtn_click(EventData e)
	{
        SceneConfig.instance().PlayMainAudio();

        _root.MVCManagerInc.add_control_json(_root.MVCConfig["Generals"]);
        _root.MVCManagerInc.del_control("C_GuildCopyLose");
	}
	
	void on_TrainBtn_click(EventData e)
	{
        SceneConfig.instance().PlayMainAudio();

        _root.MVCManagerInc.add_control_json(_root.MVCConfig["Generals"]);
        _root.MVCManagerInc.del_control("C_GuildCopyLose");
	}

	void on_EquipBtn_click(EventData e)
	{
		// The shared bag type is set before the EquipBag controller is added.
		BagParam.bagType = 1;
        SceneConfig.instance().PlayMainAudio();

        _root.MVCManagerInc.add_control_json(_root.MVCConfig["EquipBag"]);
        _root.MVCManagerInc.del_control("C_GuildCopyLose");

	}

	void on_ArtifactBtn_click(EventData e)
	{
        // Two gates apply: the pet module flag (a tip is shown and nothing opens if it is false),
        // then checkSystemOpen; the pet red-dot count is cleared only when the screen actually
        // opens.
        if (!_root.Modules["pet"].AsBool){

            SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10071));
            return;
        }
        
        if (SceneConfig.instance().checkSystemOpen(SystemType.Pet, true))
        {
            _root.MVCManagerInc.add_control_json(_root.MVCConfig["PetMain"]);
            _root.RedModeulesInfo["pet"].AsInt = 0;
            _root.MVCManagerInc.del_control("C_GuildCopyLose");
        }
	}

	void on_CheckReportBtn_click(EventData e)
	{

        C_GuildFightReport reportCtrl = new C_GuildFightReport();
        // The report is built over this view with the full fight JSON, and this screen stays open
        // underneath it.
        reportCtrl.Build(Viewer.transform, Info, true);

        _root.MVCManagerInc.add_control("C_GuildFightReport", reportCtrl);
	}

	void on_ReplayBtn_click(EventData e)
	{
	}

	void on_ConfirmBtn_click(EventData e)
	{
        
        // Confirm removes three controllers, so the player leaves the defeat, fight and captain
        // point screens in one step.
        _root.MVCManagerInc.del_control("C_GuildCopyLose");
        _root.MVCManagerInc.del_control("C_GuildCopyFight");
        _root.MVCManagerInc.del_control("C_GuildCopyPoint_Captain");
	}
	
	public void Destroy()
	{
	
	}
}
