/*
 * One server entry in the login list. setInfo shows the server name, its user count and a tag
 * chosen by status, and a click sends this entry's list index to C_Login as setLastLogin.
 */
using UnityEngine;

using SimpleJSON;

	
public class LoginAreaItem :MonoBehaviour
{
	public MVCEventTrigger	BgBtn;
	public UILabel	AreaName;
	public UISprite	AreaTag;
	public UISprite	AreaBg;
	public GameObject RoleTag;
	public GameObject MaintenanceTag;

	private MainCore _root = SceneConfig.instance()._root;
	private int index;

	public void setInfo(JSONNode areaData, int _index)
	{
		index = _index;
		int len_user = areaData["userlist"].Count;
		string serverName = areaData["name"].Value;
		// Servers with users get the count appended, so two users turn "S1" into "S1 （2）".
		if(len_user > 0)
		{
			serverName = serverName +" （"+len_user+"）";
		}

		AreaName.text = serverName;
		string status = areaData["status"];
		
		if(status == "new")
		{
			AreaTag.spriteName = "n1";
			AreaBg.spriteName = "btn_013a";
			AreaName.effectColor = new Color(0,96f/255,9f/255);
		}else if(status == "hot"){
			AreaTag.spriteName = "n2";
		}else if(status == "full"){
			AreaTag.spriteName = "n3";
		}else if(status=="hidden"){
			// A hidden server deactivates its whole entry, while close shows the maintenance tag
			// instead of the status tag.
			gameObject.SetActive(false);
		}else if(status == "close"){
			MaintenanceTag.gameObject.SetActive(true);
			AreaTag.gameObject.SetActive(false);
		}else{
			AreaTag.gameObject.SetActive(false);
		}
		
		BgBtn.onClick.Add (new EventDelegate (this, "on_AreaBt_click",new EventData(this,null)));
		
	}
	
	public void on_AreaBt_click(EventData e)
	{
		_root.MVCManagerInc.send("C_Login","setLastLogin",index);
	}
	
	
}
