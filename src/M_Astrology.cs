/*
 * Runs an astrology screen whose whole state comes from server replies. init binds every button to
 * a handler by method name, subscribes to five replies and sends code "22-1" through
 * initAsTrology. Clicks either toggle panels or send codes "22-2" to "22-5"; the Php_22_2 to
 * Php_22_5 handlers update purse or bag data as needed and then call Php_22_1, which rebuilds the
 * star row, the five aster slots and the ten reward slots. The fields flag and m carry a pending
 * action from a confirmation popup to its confirm button, and Destroy removes the reply
 * subscriptions.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_Astrology : ModelBase
{
		public V_Astrology Viewer;
		public C_Astrology Controler;
	
		public Vector3[] position = new Vector3[]{new Vector3 (-230f, -219f, 0f),//-230
															new Vector3 (-115f, -219f, 0f),//-115
															new Vector3 (0f, -219f, 0f),
															new Vector3 (115f, -219f, 0f),
															new Vector3 (230f, -219f, 0f),

		};	
		public List<int> status;
		/// <summary>
		/// Php_22_1 picks the label by round: 0 gives 20, 1 gives 30, 2 gives 40, and every other
		/// value, negatives included, gives the last entry.
		/// </summary>
		public int[] rewardstars=new int[]{20,30,40,40};
		public int round;
		public int curstars;
		/// <summary>
		/// Index of the reward slot being filled; SetReward sets it before each setUIInfo call,
		/// which writes every per-slot array at this index.
		/// </summary>
		public int k;
	
		private SimpleJSON.JSONNode iconInfo;
	
	/// <summary>
	/// Declared float so curstars / maxStar in Php_22_1 divides as floats instead of truncating to
	/// 0.
	/// </summary>
	public float maxStar = 146;

		public Vector3 p = new Vector3 (-229f, -6f, 0f);
		/// <summary>
		/// Per reward slot JSON row saved by setUIInfo; on_click hands it to the prop tips view for
		/// icon types 3, 9 and 10.
		/// </summary>
		private JSONNode[] Info = new JSONNode[10];
	/// <summary>
	/// Per reward slot icon type chosen in SetReward; on_click dispatches on it.
	/// </summary>
	public int[] iconType = new int[10];
	public int level;

	/// <summary>
	/// Per aster slot: reset to -1 by Php_22_1 and set to the slot's own index when that aster
	/// matches an unlit star, which lets on_click_asterBtn skip the confirmation.
	/// </summary>
	public int[] rank =new int[5];
	/// <summary>
	/// Server "asters" count; when it equals 16, both aster and refresh clicks only show a popup.
	/// </summary>
	public int num;

	public int[] star_id =new int[4];
	/// <summary>
	/// Aster ids from the last reply, indexed like the aster buttons; aster(i) sends aster_id[i].
	/// </summary>
	public int[] aster_id =new int[5];
	
	
	/// <summary>
	/// True when the last SetReward found any entry in state "2"; on_acceptBtn_click uses it to
	/// choose between body and windowInfo.
	/// </summary>
	public bool reward_num;
	/// <summary>
	/// Remaining reward refreshes: 0 opens tankuang3, above 0 opens tankuang4, a negative value
	/// opens neither.
	/// </summary>
	public int remainfeashnum;
	/// <summary>
	/// True after a refresh in which at least one aster matched an unlit star; while it is true,
	/// refresh and unmatched aster clicks go through tankuang5 first.
	/// </summary>
	public bool statue;
	/// <summary>
	/// Action pending behind tankuang5: 1 sends aster(m), 2 sends "22-3"; any other value makes its
	/// confirm button only close the popup.
	/// </summary>
	public int flag;
	/// <summary>
	/// Per star, true when the server marked it lit; lit stars are left out of matching in
	/// Php_22_1.
	/// </summary>
	public bool[] isshine=new bool[4];

	/// <summary>
	/// Claim icons built by rewardItemInit; clear destroys them at the start of each SetReward so a
	/// rebuild does not stack them.
	/// </summary>
	public List<C_CommonIcon> rewardList;

	/// <summary>
	/// Aster slot of the last click, read later by on_tankuang5certain_click.
	/// </summary>
	public int m;
	/// <summary>
	/// Per reward slot lookup id; for bag items of type 7 SetReward replaces it with combine_id, so
	/// on_click opens hero info with that id.
	/// </summary>
	private string[] id =new string[10];

	private int icontype;
	private int Iconcategory;

	/// <summary>
	/// Number of claim icons placed in the current SetReward; rewardItemInit spaces them 110 units
	/// apart, so x = 0 sits at -180 and x = 2 at 40.
	/// </summary>
	public int x;
	/// <summary>
	/// Needs Viewer assigned first. Handlers are bound by method name strings, so renaming a
	/// handler means changing its string here too.
	/// </summary>
	public  void init(){
			
			status =new List<int>();
			rewardList = new List<C_CommonIcon> ();
		Viewer.InstructionBtn.onClick.Add (new EventDelegate (this, "on_InstructionBtn_click", new EventData (this, null)));
		Viewer.HideBtn.onClick.Add (new EventDelegate (this,"on_HideBtn_click", new EventData (this,null)));
		Viewer.RewardBtn.onClick.Add (new EventDelegate (this, "on_RewardBtn_click", new EventData (this, null)));
		Viewer.FreshBtn.onClick.Add (new EventDelegate (this, "on_FreshBtn_click", new EventData (this, null)));
		Viewer.CloseRewardBtn.onClick.Add (new EventDelegate (this, "on_CloseRewardBtn_click", new EventData (this, null)));
		Viewer.acceptBtn.onClick.Add (new EventDelegate (this, "on_acceptBtn_click", new EventData (this, null)));
		Viewer.rewardrefreshBtn.onClick.Add (new EventDelegate (this, "on_rewardrefreshBtn_click", new EventData (this, null)));
		Viewer.promoteBtn.onClick.Add (new EventDelegate (this, "on_promoteBtn_click", new EventData (this, null)));
		Viewer.closeBtn.onClick.Add (new EventDelegate (this, "on_closeBtn_click", new EventData (this, null)));
		Viewer.tankuang1btn.onClick.Add (new EventDelegate (this, "on_tankuang1btn_click", new EventData (this, null)));
		Viewer.tankuang2btn.onClick.Add (new EventDelegate (this, "on_tankuang2btn_click", new EventData (this, null)));
		Viewer.tankuang3btn.onClick.Add (new EventDelegate (this, "on_tankuang3btn_click", new EventData (this, null)));
		Viewer.tankuang4btn.onClick.Add (new EventDelegate (this, "on_tankuang4btn_click", new EventData (this, null)));
		Viewer.tankuang4certain .onClick.Add (new EventDelegate (this, "on_tankuang4certain_click", new EventData (this, null)));
		Viewer.tankuang4cancel .onClick.Add (new EventDelegate (this, "on_tankuang4cancel_click", new EventData (this, null)));
		Viewer.close_body_btn .onClick.Add (new EventDelegate (this, "close_body_btn", new EventData (this, null)));
		Viewer.accept .onClick.Add (new EventDelegate (this, "on_accept_click", new EventData (this, null)));
		Viewer.tankuang5certain.onClick.Add (new EventDelegate (this, "on_tankuang5certain_click", new EventData (this, null)));
		Viewer.tankuang5cancel.onClick.Add (new EventDelegate (this, "on_tankuang5cancel_click", new EventData (this, null)));
		Viewer.tankuang5close.onClick.Add (new EventDelegate (this, "on_tankuang5close_click", new EventData (this, null)));
		// Each of the ten icon buttons carries its index as the EventData payload, which on_click
		// reads back as the reward slot.
		for(int i=0;i<10;++i)
		{
			Viewer.IconBtn[i].onClick.Add (new EventDelegate(this,"on_click",new EventData(this,null,i)));
		}
		
		// The loop variable shadows the field k; the five aster buttons carry indexes 0 to 4.
		for(int k=0;k<5;++k)
		{	
			Viewer.asterBtn [k].onClick.Add (new EventDelegate (this, "on_click_asterBtn", new EventData (this, null, k)));
		}
	
			setUserInfo ();
			
			
		// Subscriptions are added before initAsTrology sends "22-1", so its handler is in place
		// when the reply is dispatched.
		EventCenter.instance().asyn_add (this,"Php_22_1");
			EventCenter.instance().asyn_add (this,"Php_22_2");
			
			EventCenter.instance().asyn_add (this, "Php_22_3");
			EventCenter.instance().asyn_add (this, "Php_22_4");
		EventCenter.instance().asyn_add (this,"Php_22_5");
		initAsTrology ();
	}
	
	/// <summary>
	/// Removes the five reply subscriptions from init; the button delegates are left as they are.
	/// </summary>
	public void Destroy()
	{
		
		EventCenter.instance().remove (this, "Php_22_1");
		EventCenter.instance().remove (this, "Php_22_2");
		EventCenter.instance().remove (this, "Php_22_3");
		EventCenter.instance().remove (this, "Php_22_4");
		EventCenter.instance().remove (this, "Php_22_5");
		}
	/// <summary>
	/// Runs from init and after every Php_22_1 rebuild, so purse changes made in Php_22_3 and
	/// Php_22_5 reach these labels.
	/// </summary>
	public void setUserInfo()
	{
			JSONNode UserInfo = _root.UserInfo;
			Viewer.Copper.text = UserInfo ["copper"];
			Viewer.Gold.text =	UserInfo ["gold"];
			Viewer.Power.text =	UserInfo ["strength"];
	}
	
	/// <summary>
	/// Dispatch on the slot's icon type: 4 or 8 opens hero info with id[i], 6 opens the suit or
	/// plain equip view depending on getSuit_id() &gt; 0, 7 opens treasure info, and 3, 9 or 10
	/// open prop tips with Info[i]. Types 1 and 5 do nothing.
	/// </summary>
	public void on_click(EventData e)
		{
			int i=(int)e.Data;
			if(iconType[i]==8||iconType[i]==4)
			{
				C_HeroInfo hero_ui = new C_HeroInfo();
				_root.MVCManagerInc.add_control("C_HeroInfo",hero_ui);
				Hero info = _root.heroService.LoadSampleById(id[i]);
				hero_ui.Modeler.SetInfo(info,3);
			}
			else if(iconType[i]==6)
			{
				Goods goodsItem = _root.BagDataInc.LoadSampleById(id[i]);
				if (goodsItem.getSuit_id() > 0) 
				{
					C_SuitEquipInfo ctrl = new C_SuitEquipInfo();
					_root.MVCManagerInc.add_control("C_EquipInfo", ctrl);
					ctrl.Modeler.SetInfo(goodsItem, 6);
				}
				else
				{
					C_EquipInfo ctrl = new C_EquipInfo();
					_root.MVCManagerInc.add_control("C_EquipInfo", ctrl);
					ctrl.Modeler.SetInfo(goodsItem, 6);
				}
			}
			else if(iconType[i]==7)
			{
				Goods goodsItem = _root.BagDataInc.LoadSampleById(id[i]);
				C_TreasureInfo ctrl = new C_TreasureInfo ();
				_root.MVCManagerInc.add_control("C_TreasureInfo", ctrl);
				ctrl.Modeler.SetInfo (goodsItem,5);
			}
			else if(iconType[i]==3||iconType[i]==9||iconType[i]==10)
			{
				C_PropItemTips ctrl = new C_PropItemTips ();
				_root.MVCManagerInc.add_control("C_PropItemTips", ctrl);
				ctrl.Modeler.setInfo(Info[i]);
			}
			
			else
				return;
			
			
		}
		public void on_confirmBtn_click(EventData e)
		{
			Viewer.windowInfo.active = false;
		}
		public void on_closeBtn_click(EventData e)
		{
			Viewer.windowInfo.active = false;
		}
		public void on_tankuang1btn_click(EventData e)
		{
			Viewer.tankuang1.active =false;
			
		}
		public void on_tankuang2btn_click(EventData e)
		{
			
			Viewer.tankuang2.active =false;
			
		}
		public void on_tankuang3btn_click(EventData e)
		{
			
			Viewer.tankuang3.active =false;
			
		}
		public void on_tankuang4btn_click(EventData e)
		{
			
			Viewer.tankuang4.active =false;
			
		}
		/// <summary>
		/// Sends "22-5" with empty data; Php_22_5 handles the reply by refreshing the purse and
		/// rebuilding the screen.
		/// </summary>
		public void on_tankuang4certain_click(EventData e)
		{
			SimpleJSON.JSONNode param = new SimpleJSON.JSONClass();
			param["code"] = "22-5";
			param["data"]=string.Empty;
			_root.NetProxyInc.send_to_socket_php(param, true);
			Viewer.tankuang4.active =false;
			
		}
		public void on_tankuang4cancel_click(EventData e)
		{
			Viewer.tankuang4.active =false;
			
		}
		/// <summary>
		/// Carries out the action remembered when tankuang5 opened: flag 1 sends aster(m) for the
		/// slot clicked then, flag 2 sends the same "22-3" request that on_FreshBtn_click sends
		/// without confirmation.
		/// </summary>
		public void on_tankuang5certain_click(EventData e)
		{
			
			if(flag==1)
			{
				aster(m);}
			else if(flag==2)
			{
				SimpleJSON.JSONNode param = new SimpleJSON.JSONClass ();
				param ["code"] = "22-3";
				param ["data"]=string.Empty;
				_root.NetProxyInc.send_to_socket_php (param, true);
			}
			Viewer.tankuang5 .active=false;
		}
		public void on_tankuang5cancel_click(EventData e)
		{
			Viewer.tankuang5 .active=false;
		}
		public void on_tankuang5close_click(EventData e)
		{
			Viewer.tankuang5.active =false;
		}
		public void on_acceptBtn_click(EventData e)
		{
	
			if(reward_num==true)
			{
				Viewer.body.SetActive(true);
				Viewer.windowInfo.SetActive(false);
			}else if(reward_num==false){
				Viewer.windowInfo.SetActive(true);
				Viewer.body.SetActive(false);
			}

		}
		/// <summary>
		/// Chooses which popup opens from the remaining count set by the last Php_22_1.
		/// </summary>
		public void on_rewardrefreshBtn_click(EventData e)
		{

			if(remainfeashnum==0){
				Viewer.tankuang3.SetActive(true);
			
			}else if(remainfeashnum>0){
				Viewer.tankuang4.SetActive(true);
			}
		}
		public void on_promoteBtn_click(EventData e)
		{
		
		}
		/// <summary>
		/// The loop only finds the clicked index 0 to 4. At 16 asters it shows tankuang1.
		/// Otherwise, with statue false, it sends at once; with statue true it sends at once only
		/// for a matched slot (rank[m] == m, for example rank[2] = 2). Any other slot, such as one
		/// with rank[3] = -1, opens tankuang5 with flag 1.
		/// </summary>
		public void on_click_asterBtn(EventData e)
		{
		for(int i=0;i<5;i++)
			{
			if(i==(int)e.Data)
				{
				m=i;
				if(num==16)
					{
					Viewer .tankuang1.active =true;
					}else{
						Viewer.tankuang1.active =false;

						if(statue==true){
							if(m==rank[m]){
								aster(m);
							}else{
								Viewer.tankuang5 .SetActive(true);
								Viewer.tankuang5label.text =_root.getLanguageByCode(10049);
								flag=1;
							}
						
						}else if(statue==false){
							Viewer.tankuang5 .SetActive(false);
							aster(m);

					}
				}
			}
	
		}
	}
	/// <summary>
	/// Builds {code: "22-2", data: {id: aster_id[i]}}; Php_22_2 handles the reply with a full
	/// Php_22_1 rebuild.
	/// </summary>
	public void aster(int i)
	{
		SimpleJSON.JSONNode param = new SimpleJSON.JSONClass ();
		param ["code"] = "22-2";
		param ["data"]=new SimpleJSON.JSONClass();
		param ["data"]["id"]=aster_id[i].ToString();
		_root.NetProxyInc.send_to_socket_php (param, true);
		
	}
	/// <summary>
	/// Requests the full state with an empty data field; Php_22_1 receives the reply.
	/// </summary>
	public  void initAsTrology(){

		SimpleJSON.JSONNode param = new SimpleJSON.JSONClass ();
		param ["code"] = "22-1";
		param ["data"]=string.Empty;
		_root.NetProxyInc.send_to_socket_php (param, true);		
				}
		public void on_InstructionBtn_click(EventData e)
		{
			
			Viewer.InstructionPanel.active = true;
			
		}
		public void on_HideBtn_click(EventData e)
		{
			
			
			Viewer.InstructionPanel.active = false;
		}
		public void close_body_btn(EventData e)
		{
			Viewer.body .SetActive(false);
		
		}
		/// <summary>
		/// checkBagFull results 1 to 4 each show their own tip and block the claim; only 0 sends
		/// "22-4" and closes body, and any other value does nothing.
		/// </summary>
		public void on_accept_click(EventData e)
		{
		int fullBag = 0;
		fullBag = _root.BagDataInc.checkBagFull();
		if (fullBag == 1) {
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10019));
		} else if (fullBag == 2) {
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10020));
		} else if (fullBag == 3) {
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10021));
		} else if (fullBag == 4) {
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10022));
		} else if(fullBag == 0){
			SimpleJSON.JSONNode param = new SimpleJSON.JSONClass ();
			param ["code"] = "22-4";
			param ["data"]=string.Empty;
			_root.NetProxyInc.send_to_socket_php (param, true);
			Viewer.body .SetActive(false);
		}	
		}
		/// <summary>
		/// Uses the same gating as aster clicks: 16 asters shows tankuang2, statue true opens
		/// tankuang5 with flag 2, and statue false sends "22-3" at once.
		/// </summary>
		public  void on_FreshBtn_click(EventData e){
		if(num==16){
			
			Viewer.tankuang2.active =true;
			
		}else{
			Viewer.tankuang2.active =false;
		
		if(statue==true){
				Viewer.tankuang5 .SetActive(true);
				Viewer.tankuang5label.text =_root.getLanguageByCode(10050);
				flag=2;
				
			
			}else if(statue==false){
				Viewer.tankuang5 .SetActive(false);
				
				SimpleJSON.JSONNode param = new SimpleJSON.JSONClass ();
				param ["code"] = "22-3";
				param ["data"]=string.Empty;
				_root.NetProxyInc.send_to_socket_php (param, true);

				
			
			}
		}
		}	

		/// <summary>
		/// Below level 50 the promote block is shown instead of refresh; level 49 gives promote and
		/// level 50 gives refresh.
		/// </summary>
		public  void on_RewardBtn_click(EventData e){
			level=_root.UserInfo ["level"].AsInt ;
					if (level<50){
					Viewer.refreshObj.active = false;
					Viewer.promoteObj.active = true;
				}else{
					Viewer.refreshObj.active = true;
					Viewer.promoteObj.active = false;
	
					}
			Viewer.RewardPanel.active = true;
		}
		public  void on_CloseRewardBtn_click(EventData e){
		Viewer.RewardPanel.active = false;
	}
		/// <summary>
		/// Rebuilds everything from content. Tweens and rank are reset and statue cleared first,
		/// because the matching loop at the end only ever turns them on. SetstarMap and SetasterMap
		/// must run before that loop, since it reads the sprites and isshine they set.
		/// </summary>
		public void Php_22_1(EventData e)
		{
		for(int i=0;i<5;++i){
			Viewer.tween [i].gameObject.SetActive (false);
			rank[i]=-1;
		}
		for(int j=0;j<4;++j){
			Viewer.tween2 [j].gameObject.SetActive (false);
		}
		statue = false;
		SimpleJSON.JSONArray stardata = (e.Data as JSONNode) ["content"] ["stardata"] as SimpleJSON.JSONArray;
		SimpleJSON.JSONArray Asterdata = (e.Data as JSONNode) ["content"] ["asterdata"]as SimpleJSON.JSONArray;

		SimpleJSON.JSONNode rewardData = (e.Data as JSONNode)["content"]["rewarddata"];
		int Free=(e.Data as JSONNode) ["content"] ["refreshasters"].AsInt ;
		
		num = (e.Data as JSONNode) ["content"] ["asters"].AsInt ;
		
		curstars = (e.Data as JSONNode) ["content"] ["stars"].AsInt ;
		Viewer.curStars.text =_root.getLanguageByCode(10051) + curstars;
		Viewer.RefreshFee.text = (e.Data as JSONNode) ["content"] ["refreshrewardgolds"] +string.Empty;
		Viewer.RefreshAstroFee.text = (e.Data as JSONNode) ["content"] ["refreshastergolds"]+string.Empty;
		
		
		// Free 0 shows the suffix "1" and a positive value shows "0"; a negative value leaves the
		// text unchanged.
		if(Free==0){
			Viewer.Free_refresh.text=_root.getLanguageByCode(10052) + "1";}
		else if(Free>0){
			Viewer.Free_refresh.text=_root.getLanguageByCode(10052) + "0";}
		
		Viewer.AstrologyNum.text = _root.getLanguageByCode(10053) + (e.Data as JSONNode) ["content"] ["asters"].Value +"/"+16;
		Viewer.stars.text = _root.getLanguageByCode(10051) + curstars;
		remainfeashnum= (e.Data as JSONNode) ["content"] ["remainrewardnums"].AsInt ;
		Viewer.remainNum.text = _root.getLanguageByCode(10054) + (e.Data as JSONNode) ["content"] ["remainrewardnums"];

		
		// Shows only the count of the first stack returned, and 0 when the list is empty.
		List<Goods> goodsList = _root.BagDataInc.getGoodsByItemId(60013); 
		if(goodsList.Count==0){		
			Viewer.label.text="" + 0;
		}else{
			Viewer.label.text=""+goodsList[0].getCount();}
		
		round = (e.Data as JSONNode) ["content"] ["rounds"].AsInt ;
		
		if(round==0){Viewer.RewardStars.text =rewardstars[0]+ string.Empty;}
		else if(round==1){ Viewer.RewardStars.text =rewardstars[1]+ string.Empty;}
		else if(round==2){ Viewer.RewardStars.text =rewardstars[2]+ string.Empty;}
		else {Viewer.RewardStars.text =rewardstars[3]+ string.Empty;}
		
		// Bar fill from star count: 73 stars gives 73 / 146 = 0.5, so x = -495 + 240 = -255, going
		// from -495 at 0 stars to -15 at 146.
		Viewer.Bar.clipOffset = new Vector2(-495 + 480 * (curstars / maxStar), 0);
		SetstarMap (stardata);//initialize starsUI
		SetasterMap (Asterdata);
		SetReward (rewardData);//record reward status,it is shown as bool type
		setUserInfo();
		// Loop m shadows the field m. Each unlit star whose sprite equals an aster's sprite turns
		// on both tweens: starMap[1] matching asterMap[3] with isshine[1] false activates
		// tween2[1] and tween[3] and sets rank[3] = 3 and statue true.
		for (int m = 0; m < 4; ++m) {
				for (int n = 0; n < 5; ++n) {
						if(Viewer.starMap [m].spriteName==Viewer.asterMap[n].spriteName&&isshine[m]==false){
					Viewer.tween2 [m].gameObject.SetActive (true);//控制上面运动
						Viewer.tween [n].gameObject.SetActive (true);
						statue = true;
						rank [n] = n;
						}
				}
			}

}
		

		/// <summary>
		/// The reply to aster carries the same content layout, so it is a full rebuild.
		/// </summary>
		public void Php_22_2 (EventData e)
		{
			Php_22_1 (e);
		}
		
		
/// <summary>
/// Expects four entries, each an array of [ids, lit]. The ids go through sqlIdList into the IN
/// clause, and the last row returned sets the sprite; lit 0 tints the star blue and marks it unlit,
/// any other value keeps it white.
/// </summary>
public void SetstarMap(SimpleJSON.JSONArray stardata){
		JSONNode temp;
		for (int i = 0; i < 4; i++) {
			SimpleJSON.JSONArray mStar=stardata[i] as SimpleJSON.JSONArray;
			
			temp=mStar[0];
			string sql = "SELECT * FROM sg_aster WHERE id IN (" + sqlIdList((string)temp) + ") ";
			SQLiteQuery query =new SQLiteQuery(_root.ConnDBInc.DB,sql);
			while(query.Step()){
				Viewer.starMap [i].spriteName = query.GetString ("icon");
			}
			query.Release ();
		temp=mStar[1];
		if(temp.AsInt==0){
				Viewer.starMap [i].color =  new Color(0f,0f,1f);
				
				isshine[i]=false;
			}
			else{
				Viewer.starMap [i].color =  new Color(1f,1f,1f);
				
				isshine[i]=true;}
			
		}
		
		
	}
	
	
	/// <summary>
	/// The bag is updated before Php_22_1 so that its item count label reads the new stacks; a
	/// reply without an itemlist leaves the bag alone.
	/// </summary>
	public void Php_22_3(EventData e)
		{
		
			SimpleJSON.JSONNode currencyInfo = (e.Data as JSONNode) ["content"];
	
		_root.RefreshPurse(currencyInfo["purse"]);
		SimpleJSON. JSONArray itemInfo =currencyInfo["itemlist"] as SimpleJSON.JSONArray;
			if(itemInfo != null){
					_root.BagDataInc.analyseArrayDatas(itemInfo,false);
				}
		Php_22_1(e);
		
		
		}
	
	/// <summary>
	/// Rewards are passed to RewardData before the rebuild redraws the reward slots.
	/// </summary>
	public void Php_22_4(EventData e)
		{

		SimpleJSON.JSONNode rewards = (e.Data as JSONNode)["content"]["rewards"];
		RewardData rewardData = new RewardData();
		rewardData.init(_root,rewards);

		Php_22_1(e);
		}
	
	public void Php_22_5(EventData e)
		{
		
		
		SimpleJSON.JSONNode currencyInfo = (e.Data as JSONNode)["content"]["purse"];
		_root.RefreshPurse(currencyInfo);

			Php_22_1(e);

	}
	
	
	
	/// <summary>
	/// Expects at most five entries, the size of aster_id. Each id is an integer from AsInt, so it
	/// goes into the query directly.
	/// </summary>
	public void SetasterMap(SimpleJSON.JSONArray Asterdata){
		for (int i = 0; i < Asterdata.Count; ++i) {
			
			aster_id [i]= Asterdata [i].AsInt;
			string sql = "SELECT * FROM sg_aster WHERE  id IN (" +aster_id [i]+") ";
			SQLiteQuery query =new SQLiteQuery(_root.ConnDBInc.DB,sql);
			while(query.Step()){
				Viewer.asterMap [i].spriteName = query.GetString ("icon");
			}
			query.Release ();

			
		}
		
		
		
	}
		
	/// <summary>
	/// Each comma-separated entry is kind|id|count|state and fills the slot of the same index. The
	/// old claim icons are destroyed and x reset, the frames are lit by star total, and then each
	/// entry is drawn. For example, "3|123|5|2" looks up bag item 123, shows count 5, and with
	/// state 2 sets reward_num and builds a claim icon.
	/// </summary>
	public void SetReward(string rewarddata)
	{
		 clear ();
		 x=0;
		bool Reward=false;
		string[] rewardstr = rewarddata.Split (new char[]{','});

		if(rewardstr!=null)
		if (rewarddata != null) {
						int length = rewardstr.Length;
			string temp;
			int stars1;
			string str;

						// All ten frames are hidden, then a leading run is lit by thresholds 15,
						// 30, 40, 50, 70, 80, 90, 100, 115 and 130: 45 stars lights frames 0 to 2,
						// and under 15 lights none.
						for (int i=0;i<10;i++)
				Viewer.shineKuang [i].gameObject.SetActive (false);

			if (15 <= curstars && 30 > curstars) {
				Viewer.shineKuang [0].gameObject.SetActive (true);
			} else if (30 <= curstars && 40 > curstars) {
				Viewer.shineKuang [0].gameObject.SetActive (true);
				Viewer.shineKuang [1].gameObject.SetActive (true);
			} else if (40 <= curstars && 50 > curstars) {
				Viewer.shineKuang [0].gameObject.SetActive (true);
				Viewer.shineKuang [1].gameObject.SetActive (true);
				Viewer.shineKuang [2].gameObject.SetActive (true);
				
			} else if (50 <= curstars && 70 > curstars) {
				Viewer.shineKuang [0].gameObject.SetActive (true);
				Viewer.shineKuang [1].gameObject.SetActive (true);
				Viewer.shineKuang [2].gameObject.SetActive (true);
				Viewer.shineKuang [3].gameObject.SetActive (true);
			} else if (70 <= curstars && 80 > curstars) {
				Viewer.shineKuang [0].gameObject.SetActive (true);
				Viewer.shineKuang [1].gameObject.SetActive (true);
				Viewer.shineKuang [2].gameObject.SetActive (true);
				Viewer.shineKuang [3].gameObject.SetActive (true);
				Viewer.shineKuang [4].gameObject.SetActive (true);
			} else if (80 <= curstars && 90 > curstars) {
				Viewer.shineKuang [0].gameObject.SetActive (true);
				Viewer.shineKuang [1].gameObject.SetActive (true);
				Viewer.shineKuang [2].gameObject.SetActive (true);
				Viewer.shineKuang [3].gameObject.SetActive (true);
				Viewer.shineKuang [4].gameObject.SetActive (true);
				Viewer.shineKuang [5].gameObject.SetActive (true);
			} else if (90 <= curstars && 100 > curstars) {
				Viewer.shineKuang [0].gameObject.SetActive (true);
				Viewer.shineKuang [1].gameObject.SetActive (true);
				Viewer.shineKuang [2].gameObject.SetActive (true);
				Viewer.shineKuang [3].gameObject.SetActive (true);
				Viewer.shineKuang [4].gameObject.SetActive (true);
				Viewer.shineKuang [5].gameObject.SetActive (true);
				Viewer.shineKuang [6].gameObject.SetActive (true);
			}
			else if (100 <= curstars && 115 > curstars) {
				Viewer.shineKuang [0].gameObject.SetActive (true);
				Viewer.shineKuang [1].gameObject.SetActive (true);
				Viewer.shineKuang [2].gameObject.SetActive (true);
				Viewer.shineKuang [3].gameObject.SetActive (true);
				Viewer.shineKuang [4].gameObject.SetActive (true);
				Viewer.shineKuang [5].gameObject.SetActive (true);
				Viewer.shineKuang [6].gameObject.SetActive (true);
				Viewer.shineKuang [7].gameObject.SetActive (true);
			} else if (115 <= curstars && 130 > curstars) {
				Viewer.shineKuang [0].gameObject.SetActive (true);
				Viewer.shineKuang [1].gameObject.SetActive (true);
				Viewer.shineKuang [2].gameObject.SetActive (true);
				Viewer.shineKuang [3].gameObject.SetActive (true);
				Viewer.shineKuang [4].gameObject.SetActive (true);
				Viewer.shineKuang [5].gameObject.SetActive (true);
				Viewer.shineKuang [6].gameObject.SetActive (true);
				Viewer.shineKuang [7].gameObject.SetActive (true);
				Viewer.shineKuang [8].gameObject.SetActive (true);
			} else if (curstars >= 130) {
				Viewer.shineKuang [0].gameObject.SetActive (true);
				Viewer.shineKuang [1].gameObject.SetActive (true);
				Viewer.shineKuang [2].gameObject.SetActive (true);
				Viewer.shineKuang [3].gameObject.SetActive (true);
				Viewer.shineKuang [4].gameObject.SetActive (true);
				Viewer.shineKuang [5].gameObject.SetActive (true);
				Viewer.shineKuang [6].gameObject.SetActive (true);
				Viewer.shineKuang [7].gameObject.SetActive (true);
				Viewer.shineKuang [8].gameObject.SetActive (true);
				Viewer.shineKuang [9].gameObject.SetActive (true);
			}
			for (int i = 0; i < length; ++i) {
				
				temp = rewardstr [i];
				// setUIInfo writes at index k, so k must equal i before any kind branch runs.
				k = i;
				
				string[] templist = temp.Split (new char[]{'|'});
				id[k]=templist[1];
				string sql;
				SQLiteQuery query =null;
				
				// Kind 1 uses fixed sprites and a language label with the count appended; ids not
				// listed here leave the slot's previous content.
				switch (templist [0]) {
				case "1":
					switch (templist [1]) {
					
					case "0":
						setUIInfo (1, "yinbi_xiao", "props_5", 5, _root.getLanguageByCode(10014), templist [2], null, 0);
						break;

					case "1":
						setUIInfo (1, "jinbi_xiao", "props_5", 5, _root.getLanguageByCode(10015), templist [2], null, 0);
						break;
						
					case "3":
						setUIInfo (1, "jianghun", "props_5", 5, _root.getLanguageByCode(10017), templist [2], null, 0);
						break;

					case "4":
						setUIInfo (1, "soul_jade", "props_5", 5, _root.getLanguageByCode(10018), templist [2], null, 0);
						break;

					case "5":
						setUIInfo (1, "tili_zhong", "props_3", 5, _root.getLanguageByCode(10055), templist [2], null, 0);
						break;

					case "6":
						setUIInfo (1, "naili_zhong", "props_3", 5, _root.getLanguageByCode(10056), templist [2], null, 0);
						break;

					case "7":
						setUIInfo (1, "shengwang", "props_3", 5, _root.getLanguageByCode(10041), templist [2], null, 0);
						break;

					case "9":
						setUIInfo (1, "vipicon", "props_5", 5, string.Empty, string.Empty, null, 0);
						break;
						
					}
					break;
				// Bag item types map to icon types 7→8, 1→6, 11→7, 5→9, 12→10, anything else →3.
				// If no item info is found, the slot is not redrawn.
				case "3":
					iconInfo = _root.BagDataInc.getItemInfoById (templist [1]);
					if (iconInfo != null) {
						int type = iconInfo ["type"].AsInt;
						if (type == 7) {
							id [k] = iconInfo ["combine_id"].Value;
							icontype = 8;
						} else if (type == 1) {
							icontype = 6;
						} else if (type == 11) {
							icontype = 7;
						}else if (type == 5) {
							icontype = 9;
						}else if (type == 12) {
							icontype = 10;
						} else {
							icontype = 3;
						}
						stars1 = iconInfo ["stars"].AsInt;
						str = HeroUtil.getEquipIconBgSprite (stars1);
						int  category = iconInfo ["category"].AsInt;
						setUIInfo (icontype, iconInfo ["icon1"], str, stars1, iconInfo ["name"], templist [2], iconInfo, category);
					}
					break;
				// Kind 4 reads the hero table and kind 5 the pet table; only these two branches
				// create a query, which the release after the state switch frees.
				case "4":
					sql = "SELECT * FROM sg_hero WHERE  id = " + sqlIdList (templist [1]);
					query = new SQLiteQuery (_root.ConnDBInc.DB, sql);
					if (query.Step ()) {
						iconInfo = query.GetOneData ();
						stars1 = iconInfo ["stars"].AsInt;
						str = HeroUtil.getEquipIconBgSprite (stars1);
						setUIInfo (4, iconInfo ["headpic"], str, stars1, iconInfo ["name"], templist [2], iconInfo, 0);
						
					}
					break;
				case "5":
					sql = "SELECT * FROM sg_pet WHERE  id = " + sqlIdList (templist [1]);
					query = new SQLiteQuery (_root.ConnDBInc.DB, sql);
					if (query.Step ()) {
						iconInfo = query.GetOneData ();
						stars1 = iconInfo ["stars"].AsInt;
						str = HeroUtil.getEquipIconBgSprite (stars1);
						setUIInfo (5, iconInfo ["icon1"], str, stars1, iconInfo ["name"], templist [2], iconInfo, 0);
					}
					break;
				}
				
				// State "0" leaves the slot as drawn, "1" shows the received marker and turns off
				// this slot's frame, and "2" marks a pending reward and adds a claim icon.
				switch (templist [3]) {
				
				case "0":
					break;
				case "1":
					Viewer.recive[i].active=true;
					Viewer.shineKuang[i].gameObject.SetActive (false);
					
					break;
				case "2":
					Reward=true;
					rewardItemInit(rewardstr[i]);
					break;
					
				}
				if(query!=null)
					query.Release ();
			}
			reward_num=Reward;
		}
	}

	/// <summary>
	/// Each part becomes an integer, and a part that fails to parse becomes 0: " 3, x,7" gives
	/// "3,0,7", and null gives "0".
	/// </summary>
	private static string sqlIdList(string value)
	{
		if (value == null)
			return "0";
		string[] parts = value.Split (new char[]{','});
		for (int i = 0; i < parts.Length; ++i) {
			int number;
			int.TryParse (parts [i].Trim (), out number);
			parts [i] = number.ToString ();
		}
		return string.Join (",", parts);
	}

	/// <summary>
	/// Clones the Viewer.Item template into the scroll view at the next x position and keeps it in
	/// rewardList so clear can destroy it.
	/// </summary>
	public void rewardItemInit(string Temp){
		Transform Item = Instantiate (Viewer.Item)as Transform;
		Transform ScrollView = Viewer.ScrollView.transform;
		Item.parent = ScrollView;
		Item.localPosition = new Vector3 (-180 + 110 * x, -50, 0);
		Item.localScale = Vector3.one;
		C_CommonIcon itemIcon = new C_CommonIcon ();
		itemIcon.Build (Item.gameObject, this.transform);
		itemIcon.Modeler.setRewardInfo (Temp);
		++x;
		rewardList.Add (itemIcon);
		
	}
	
	/// <summary>
	/// Destroys every claim icon and then empties the list; SetReward calls it before rebuilding.
	/// </summary>
	public void clear()
	{
		for(int i=0;i<rewardList.Count;++i)
		{
			C_CommonIcon icon = rewardList[i];
			icon.Destroy();
		}
		rewardList.Clear();
	}
	
		/// <summary>
		/// Draws slot k. Atlas: types 4 and 8 use Atlas[1], 6 uses Atlas[2], 9 uses Atlas[2] for
		/// category 0 and Atlas[0] above 0 (a negative category keeps the old atlas), 10 uses
		/// Atlas[3], others use Atlas[0]. Type 1 appends the count to the name; others show it in
		/// the stars label. The received marker is cleared here, so state "1" can show it again
		/// afterwards.
		/// </summary>
		private void setUIInfo(int type, string icon, string iconbg, int stars, string name, string count, SimpleJSON.JSONNode mInfo = null, int category=0)
		{
	
			Viewer.reward_stars[k].gameObject.SetActive (false);
		
			iconType[k] = type;
			icontype = type;
			Iconcategory = category;
			if (icontype == 4 || icontype == 8) 
			{
				Viewer.Map [k].atlas = Viewer.Atlas [1];
			} 
			else if (icontype == 6) 
			{
				Viewer.Map [k].atlas = Viewer.Atlas [2];
			}
		else if (icontype == 9) 
			{
			if(category==0){
				Viewer.Map [k].atlas = Viewer.Atlas [2];
			}else if(category>0){
				Viewer.Map [k].atlas = Viewer.Atlas [0];
			}
			
		}
		else if(icontype==10)
			{
			Viewer.Map [k].atlas = Viewer.Atlas [3];
			}
			else 
			{
				Viewer.Map [k].atlas = Viewer.Atlas [0];
			}
			Viewer.Bg[k].spriteName = iconbg;
			Viewer.Map[k].spriteName = icon;
			
			if(icontype==1)
			{
				
				Viewer.reward_stars[k].gameObject.SetActive (false);
				Viewer.reward_name[k].text = _root.getTextColorByStars(stars) + name+count;
				
			}
			else
			{
				Viewer.reward_stars[k].gameObject.SetActive (true);
				Viewer.reward_name[k].text = _root.getTextColorByStars(stars) + name;
				Viewer.reward_stars[k].text = count+string.Empty;
			}
			Viewer.recive [k].active = false;
			Info[k] = mInfo;
			
		}
	
	}
