/*
 * Runs a shared input dialog whose action is picked by markTag. Tags 1 and 2 prefill Input[0]
 * through setInfo and send its text to the server. Tag 4 checks that Input[1] equals Input[2]
 * before sending Input[0] and Input[1] as old and new password. Tags 3 and 5 pass Input[0] to the
 * confirm delegate and close without a request. Server replies come back through the Php_ handlers
 * subscribed in init, which update GuildInfo or show tips and close the dialog.
 */
using UnityEngine;
using SimpleJSON;

public class M_GuildInput : ModelBase {
	public C_GuildInput Controler;
	public V_GuildInput Viewer;
	/// <summary>
	/// Set only by setInfo, so setInfo has to be called before the confirm button is used.
	/// </summary>
	private int markTag;

	/// <summary>
	/// Used only by tags 3 and 5; if it is unset, the dialog still closes.
	/// </summary>
	public ConfirmCallBack confirm;

	public M_GuildInput() {}
	
	public void init() {
		EventCenter.instance().asyn_add (this,"Php_36_21");
		EventCenter.instance().asyn_add (this,"Php_36_20");
		EventCenter.instance().asyn_add (this,"Php_36_23");
		Viewer.CloseBtn.onClick.Add (new EventDelegate (this, "on_close_click", new EventData (this, null)));
		Viewer.ConfirmBtn.onClick.Add (new EventDelegate (this, "on_confirm_click", new EventData (this, null)));
		Viewer.CancelBtn.onClick.Add (new EventDelegate (this, "on_close_click", new EventData (this, null)));
	}

	//取消和关闭预制体回调
	private void on_close_click() {
		// Removes the dialog by its controller's name, so it works whatever name it was opened
		// under.
		_root.MVCManagerInc.del_control(Controler.name);
	}

	//确定回调
	private void on_confirm_click() {
		JSONNode socketData = new JSONClass();
		if (markTag == 1) {
			socketData["code"] = "36-21";
			socketData["data"] = new JSONClass();
			socketData["data"]["content"] = Viewer.Input[0].value;
		}else if(markTag == 2){
			socketData["code"] = "36-20";
			socketData["data"] = new JSONClass();
			socketData["data"]["content"] = Viewer.Input[0].value;
		}else if(markTag == 3){
			if(confirm != null){
				confirm(Viewer.Input[0].value);
			}
			_root.MVCManagerInc.del_control(Controler.name);
		}
		else if(markTag == 4){
			string newPassword = Viewer.Input[1].value;
			string repeatPassword = Viewer.Input[2].value;
			// On a mismatch a tip shows, the dialog stays open and no request is sent.
			if(newPassword != repeatPassword){
				SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10229));
				return;
			}
			socketData["code"] = "36-23";
			socketData["data"] = new JSONClass();
			socketData["data"]["oldpassword"] = Viewer.Input[0].value;
			socketData["data"]["newpassword"] = Viewer.Input[1].value;
		}else if(markTag == 5){
			
			if(confirm != null){
				confirm(Viewer.Input[0].value);
			}
			_root.MVCManagerInc.del_control(Controler.name);
		}
		// Tags 3 and 5 have already closed the dialog and need no request, so only the other tags
		// send socketData.
		if (markTag != 5 && markTag != 3) _root.NetProxyInc.send_to_socket_php(socketData,true);
	}

	private void Php_36_21(EventData _v) {
		// The dialog closes whatever the reply code is; only code 0 updates GuildInfo and
		// refreshes the guild main view.
		int code = (_v.Data as JSONNode)["code"].AsInt;
		if (code == 0)
		{
			JSONNode content = (_v.Data as JSONNode)["content"];
			_root.GuildInfo["teaminfo"] = content["teaminfo"];

			M_GuildMain guildMain = _root.MVCManagerInc.get_model("C_GuildMain") as M_GuildMain;
			guildMain.refreshteaminfo(content["teaminfo"]);
		}
		on_close_click();
	}

	private void Php_36_20(EventData _v) {
		int code = (_v.Data as JSONNode)["code"].AsInt;
		if (code == 0)
		{
			JSONNode content = (_v.Data as JSONNode)["content"];
			_root.GuildInfo["teaminfo"] = content["teaminfo"];
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10230));
		}
		on_close_click();
	}

	public void Php_36_23(EventData _v)
	{
		// Unlike the other replies, a non-zero code here leaves the dialog open with its inputs.
		int code = (_v.Data as JSONNode)["code"].AsInt;
		if (code == 0)
		{
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10231));
			on_close_click();
		}
	}

	public void setInfo(string _notice, int _markTag) {
		markTag = _markTag;
		// Only tags 1 and 2 set a title and prefill the input; the notice is ignored for other
		// tags.
		if (markTag == 1) {
			Viewer.Title.text = _root.getLanguageByCode(10232);
			Viewer.Input[0].value = _notice;
		}else if(markTag == 2){
			Viewer.Title.text = _root.getLanguageByCode(10233);
			Viewer.Input[0].value = _notice;
		}
	}

	public delegate void ConfirmCallBack(string value);

	public void Destroy(){
		EventCenter.instance().remove(this, "Php_36_21");
		EventCenter.instance().remove(this, "Php_36_20");
		EventCenter.instance().remove(this, "Php_36_23");
	}
}
