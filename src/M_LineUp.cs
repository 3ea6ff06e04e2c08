/*
 * Lineup editor for six hero slots. init registers for Php_18_9 and builds a draggable card in
 * each slot whose id in UserInfo site is nonzero. Closing reads the slots back; if they differ
 * from UserInfo it sends an 18-9 request, otherwise it removes C_LineUp at once. The reply updates
 * UserInfo on success, shows a tip and removes the control either way.
 */
using UnityEngine;

using SimpleJSON;

public class M_LineUp:ModelBase
{
	public V_LineUp 	Viewer;
	public C_LineUp 	Controler;
	
	
	public void init()
	{
		Viewer.CloseBtn.onClick.Add (new EventDelegate (this, "on_Close_click",new EventData(this,"Close")));
		
		EventCenter.instance().asyn_add(this,"Php_18_9");
		
		initData();
		
	}
	
	private void Php_18_9(EventData _v)
	{  
		int _code = (_v.Data as JSONNode) ["code"].AsInt;
		if(_code == 0)
		{
			JSONNode  _content = (_v.Data as JSONNode) ["content"]; 
			
			_root.UserInfo["site"] =  _content["userinfo"]["site"];
			
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10266));
		}else
		{
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10267));
		}
		// Success and failure alike close the lineup.
		_root.MVCManagerInc.del_control("C_LineUp");
	}
	
	private void on_Close_click(EventData e)
	{
		JSONArray siteData = new JSONArray();
		JSONArray orginSiteData = _root.UserInfo["site"].AsArray;
		bool needReq = false;


		for (int i = 0; i < 6; i++)
		{
			// A slot's hero card is read from child index 1, and its name holds the hero id; a
			// slot without it counts as "0".
			if(Viewer.HeroLineupObj[i].childCount>1)
			{
				siteData[i] = Viewer.HeroLineupObj[i].GetChild(1).name;
			}else{
				siteData[i] = "0";
			}
			
			// Any slot differing from the stored lineup makes the close send a request instead of
			// closing immediately.
			if(orginSiteData[i].ToString() != siteData[i].ToString())
			{
				needReq = true;
			}
		}
		
		if(needReq)
		{
			JSONNode request = new JSONClass ();
			request["code"] = "18-9";
			request["data"] = new JSONClass ();
			request["data"]["site"] = siteData;
			
			_root.NetProxyInc.send_to_socket_php (request, true);
		}else{
			_root.MVCManagerInc.del_control("C_LineUp");
		}
		
	}
	
	private void initData()
	{
		JSONArray HeroList = _root.UserInfo["site"].AsArray;
		
		for(int i =0; i<6; i++)
		{
			if(HeroList[i].AsInt != 0){
				Transform lineup_Drag_Icon = Instantiate(Viewer.LineupDragItem) as Transform;
				lineup_Drag_Icon.parent = Viewer.HeroLineupObj[i];
				lineup_Drag_Icon.name = HeroList[i];
				lineup_Drag_Icon.localScale = Vector3.one;
				lineup_Drag_Icon.localPosition = Vector3.zero;
				
				LineupDrop hero = lineup_Drag_Icon.GetComponent <LineupDrop>();
				
				hero.SetParentPanel(Viewer.DragParentPanel,_root);

				
				hero.initData(_root.heroService.getLineupHeroBySampleId(HeroList[i]));
				
			}
		}
		
		
	}

	public void setCopyBg()
	{
		Viewer.SquadBg.SetActive(false);
		Viewer.Bg.height = 670;
		Viewer.CopyBg.SetActive(true);
	}
	
	public void Destroy()
	{
		EventCenter.instance().remove(this,"Php_18_9");
		
		// Frees the textures LineupDrop.initData loaded under the "Lineup" group.
		SceneConfig.instance().ReleaseTexture("Lineup");
		
	}

}
