/*
 * Drives the hero advancement screen. initView compares the current hero with the same hero one
 * forward level higher, and lists the copper, items and hero cards the step costs. Clicking
 * advance sends request 18-2, and the reply arrives in Php_18_2. That handler refreshes bag,
 * heroes, purse and site, redraws the screen, and plays a transition before advanceSuccess opens
 * the result panel. animationOn blocks clicks in between, and markTag decides where the return
 * button goes.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;
using System.Linq;

public class M_GeneralsAdvanced : ModelBase
{
	public V_GeneralsAdvanced 	Viewer;						//对应的视图对象
	public C_GeneralsAdvanced 	Controller;					//对应的控制对象

	/// <summary>
	/// Set after a successful advance so the return button refreshes the squad model instead of
	/// adding its controller.
	/// </summary>
	private bool hasAdvanced = false;
	// 英雄数据
	private Hero heroInfo;

	/// <summary>
	/// Screen this one was opened from: 1 returns toward the squad, any other value to people info
	/// and the generals list.
	/// </summary>
	private int markTag;

	/// <summary>
	/// True from a successful reply until the result panel opens about 0.9 seconds later; the click
	/// handlers return early while it is set.
	/// </summary>
	private bool animationOn = false;

	public M_GeneralsAdvanced()
	{
	}

	/// <summary>
	/// Init this instance.
	/// </summary>
	public void init()
	{
		AddEventListener();
	}
	
	/// <summary>
	/// Refreshs the view.显示武将详情
	/// </summary>
	public void initView(Hero hero,int _markTag)
	{
		hasAdvanced = false;
		heroInfo = hero;
		this.markTag = _markTag;
		SceneConfig sceneConfig = SceneConfig.instance();
		List<Hero> pList = _root.heroService.getAllHerosPositionGreaterThanZero();
		// Slot 0 of each paired view array shows the current hero; slot 1 shows the preview built
		// further down.
		Viewer.Icon[0].mainTexture = sceneConfig.LoadTexture("DialogHead/"+ HeroIconUtil.getQuanjiangPicBySelf(hero,_root),"GeneralsAdvanced");
		Viewer.Icon[0].MakePixelPerfect();
		
		Viewer.Name[0].text = _root.getTextColorByStars(heroInfo.getColor())+ heroInfo.getName();
		Viewer.ForwardLevel[0].text = "+" + heroInfo.getForwardlevel();
		Viewer.Level[0].text = heroInfo.getStrengthlevel().ToString();
		Viewer.QuatityLevel[0].text = heroInfo.getQuality().ToString();
		Viewer.NationIcons[0].spriteName = HeroUtil.getNationSpriteName(heroInfo.getNation(),heroInfo.getStars());
		Viewer.Hp[0].text = HeroUtil.caculate_hp(heroInfo,pList).ToString();
		Viewer.Attack[0].text = HeroUtil.caculate_atk(heroInfo,pList).ToString();
		Viewer.Def[0].text = HeroUtil.caculate_def(heroInfo,pList).ToString();
		Viewer.MDef[0].text = HeroUtil.caculateMagicDef(heroInfo,pList).ToString();
		
		int[] stars = new int[2]{heroInfo.getStars(),0};
		for(int i=0;i < Viewer.LStars.Length; i++)
		{
			if(i < stars[0])
			{
				Viewer.LStars[i].SetActive(true);
			}
		}

		Viewer.RightBody.SetActive(true);
		// Two caps end here with the ToTop marker, zero cost and no materials: position 0 stops at
		// forward level 6, any other position at 7. For example, position 0 at level 6 stops here,
		// while position 2 at level 6 goes on to the preview.
		if (heroInfo.getPosition()==0 && heroInfo.getForwardlevel()>=6) {
			Viewer.RightBody.SetActive(false);
			for(int j=0;j<Viewer.Items.Length;j++)
			{
				Viewer.Items[j].SetActive(false);
			}
			Viewer.CostMoney.text = "0";
			Viewer.ToTop.SetActive(true);
			return;
		}
		if (heroInfo.getForwardlevel()>=7) {
			Viewer.RightBody.SetActive(false);
			for(int j=0;j<Viewer.Items.Length;j++)
			{
				Viewer.Items[j].SetActive(false);
			}
			Viewer.CostMoney.text = "0";
			Viewer.ToTop.SetActive(true);
			return;
		}
		Viewer.ToTop.SetActive(false);

		//升级之后的英雄数据。在进化数据里面
		Hero heroTemp = new Hero();
		// The preview keeps the real hero's backend data, then takes new template data and the
		// next forward level, so its stats describe the same owned hero one step on.
		heroTemp.setBackData(heroInfo.BackData);
		string heroEvolution = heroInfo.getHeroevolution();
		string heroId = heroInfo.getId().ToString();
		// An evolution table picks the next template id from row forwardlevel+1, column 1; at
		// level 3 that is row 4. Without a table the hero's own id is used.
		if (string.Empty != heroEvolution) {
			string[][] heroevolutionArray = StringUtil.str2Array(heroEvolution);
			heroId = heroevolutionArray[heroInfo.getForwardlevel()+1][1];
		}
		heroTemp.setData(_root.getData("sg_hero",heroId));
		heroTemp.setForwardlevel(heroInfo.getForwardlevel() + 1);
		Viewer.Icon[1].mainTexture = sceneConfig.LoadTexture("DialogHead/"+ HeroIconUtil.getQuanjiangPicBySelf(heroTemp,_root),"GeneralsAdvanced");
		Viewer.Icon[1].MakePixelPerfect();
		Viewer.Name[1].text = _root.getTextColorByStars(heroTemp.getColor())+ heroTemp.getName();
		Viewer.ForwardLevel[1].text = "+" + heroTemp.getForwardlevel();
		Viewer.Level[1].text = heroTemp.getStrengthlevel().ToString();
		Viewer.QuatityLevel[1].text = heroTemp.getQuality().ToString();
		stars[1] = heroTemp.getStars();
		for(int i=0;i < Viewer.LStars.Length; i++)
		{
			if(i < stars[1])
			{
				Viewer.RStars[i].SetActive(true);
			}
		}
		// More than four stars gives the senior background and an empty low-tier sprite. For
		// example, 5 stars uses SeniorHeroBg, while 4 stars uses the tier sprite for 4.
		for(int i =0; i<2; i++) {
			if (stars[i]>4) {
				Viewer.SeniorHeroBg[i].gameObject.SetActive(true);
				Viewer.LowHeroBg[i].spriteName = string.Empty;
			} else {
				Viewer.SeniorHeroBg[i].gameObject.SetActive(false);
				Viewer.LowHeroBg[i].spriteName = _root.getHeroIconBgSpriteByStars(stars[i]);
			}
		}
		Viewer.NationIcons[1].spriteName = HeroUtil.getNationSpriteName(heroTemp.getNation(),heroTemp.getStars());
		Viewer.Hp[1].text = HeroUtil.caculate_hp(heroTemp,pList,false).ToString();
		Viewer.Attack[1].text = HeroUtil.caculate_atk(heroTemp,pList,false).ToString();
		Viewer.Def[1].text = HeroUtil.caculate_def(heroTemp,pList,false).ToString();
		Viewer.MDef[1].text = HeroUtil.caculateMagicDef(heroTemp,pList,false).ToString();
		
		// The cost row is the current forward level minus one, with column 1 as the material id;
		// at level 2, row 1 holds the cost of reaching 3.
		string[][] forwardData = StringUtil.str2Array(heroInfo.getForwardstep());
		string forwardId = forwardData[heroInfo.getForwardlevel()-1][1];//升级id  n级对应的n-1级材料
		JSONNode msaterData = _root.heroService.getHeroForwardData(forwardId);
		if (null != msaterData) {
			int i = 0;
			for(i=0;i<Viewer.Items.Length;i++)
			{
				Viewer.Items[i].SetActive(false);	//消耗选项都不显示，全局控制
			}
			
			Viewer.CostMoney.text = msaterData["copper"];
			string forwardMaseterItems = msaterData["items"];
			// j counts the material slots used and carries over from items to hero cards, so with
			// two item entries the first card lands in slot 2.
			int j = 0;
			if (string.Empty != forwardMaseterItems) {
				Goods item = null;
				List<Goods> pItems = null;
				string[][] forwardMaseterItemsArray = StringUtil.str2Array(forwardMaseterItems);
				for (i=0;i<forwardMaseterItemsArray.Length;i++) {
					pItems = _root.BagDataInc.getGoodsByItemId(int.Parse(forwardMaseterItemsArray[i][0]),true);
					Viewer.Items[j].SetActive(true);
					int needNum = int.Parse(forwardMaseterItemsArray[i][1]);
					int haveNum = pItems.Count;
					if (0 ==  haveNum) {
						// With nothing owned, a sample item still supplies the icon and star
						// background, and the count reads red 0/need.
						item = _root.BagDataInc.LoadSampleById(forwardMaseterItemsArray[i][0]);
						Viewer.ItemNums[j].text = "[ff0000]0/" + needNum;
					} else {
						item = pItems[0];
						// Several bag entries are compared by entry count and shown green when
						// enough. A single entry uses its stack count and shows white when enough;
						// one stack of 5 against a need of 3 shows white 5/3.
						if (1 < haveNum) {
							if (haveNum < needNum) {
								Viewer.ItemNums[j].text = "[ff0000]" + haveNum + "/" + needNum;
							} else {
								Viewer.ItemNums[j].text = "[00ff00]" + haveNum + "/" + needNum;
							}
						} else {
							if (item.getCount() < needNum) {
								Viewer.ItemNums[j].text = "[ff0000]" + item.getCount() + "/" + needNum;
							} else {
								Viewer.ItemNums[j].text = "[ffffff]" + item.getCount() + "/" + needNum;
							}
						}
					}
					Viewer.ItemIcons[j].atlas = Viewer.ItemIconAtlas;
					Viewer.ItemIcons[j].spriteName = item.getSmallIcon();
					Viewer.ItemIconBgs[j].spriteName = HeroUtil.getEquipIconBgSprite(item.getStars());
					j++;
				}
			}
			string forwardMaseterHeros = msaterData["card"];
			if (string.Empty != forwardMaseterHeros) {
				Hero h = null;
				List<Hero> pItems = null;
				string[][] forwardMaseterHerosArray = StringUtil.str2Array(forwardMaseterHeros);
				for (i=0;i<forwardMaseterHerosArray.Length;i++) {
					pItems = _root.heroService.getHerosByHeroId(forwardMaseterHerosArray[i][0], true);
					Viewer.Items[j].SetActive(true);
					int needNum = int.Parse(forwardMaseterHerosArray[i][1]);
					if (pItems.Count<1) {
						// With no owned copy, a sample hero supplies the icon; otherwise each
						// owned copy counts as one.
						h = _root.heroService.LoadSampleById(forwardMaseterHerosArray[i][0]);
						Viewer.ItemNums[j].text = "[ff0000]0/" + needNum;
					} else {               // pItems not null
						h = pItems[0];
						if (pItems.Count < needNum) {
							Viewer.ItemNums[j].text = "[ff0000]" + pItems.Count + "/" + needNum;
						} else {
							Viewer.ItemNums[j].text = "[00ff00]" + pItems.Count + "/" + needNum;
						}
					}
					Viewer.ItemIcons[j].atlas = Viewer.HeroIconAtlas;
					Viewer.ItemIcons[j].spriteName =  h.getHeroIcon();
					Viewer.ItemIconBgs[j].spriteName = HeroUtil.getEquipIconBgSprite(h.getStars());
					j++;
				}
			}
		}
	}

	/// <summary>
	/// Adds the event listener.
	/// </summary>
	private void AddEventListener()
	{
		// Registers for the asynchronous 18-2 reply handled by Php_18_2; Destroy removes the same
		// registration.
		EventCenter.instance().asyn_add(this,"Php_18_2");
		Viewer.ReturnBtn.onClick.Add(new EventDelegate(this,"on_return_click", new EventData(this, null)));
		Viewer.AdvancedBtn.onClick.Add(new EventDelegate(this, "on_forward_click", new EventData(this, null)));
		Viewer.SelectHeroBtn.onClick.Add(new EventDelegate(this, "on_selectHero_click", new EventData(this, null)));
	}
	
	private void Php_18_2(EventData _v)
	{
		// A non-zero code skips every update, but checkNextNode is still sent below.
		int code = (_v.Data as JSONNode)["code"].AsInt;
		if (code == 0) {
			JSONNode data = (_v.Data as JSONNode)["content"];
			_root.BagDataInc.analyseArrayDatas(data["itemlist"].AsArray,false);
			_root.heroService.updateHeroList(data);
			_root.RefreshPurse(data["purse"]);
			_root.UserInfo["site"] = data["userinfo"]["site"];
			// Reloading by backend id redraws from the data updateHeroList just applied.
			// hasAdvanced is set after this call because initView clears it.
			initView(_root.heroService.loadDataByBackId(heroInfo.getBackId()),markTag);
			hasAdvanced = true;
			animationOn = true;
			// The transition is parented under the view at zero offset and unit scale, and the
			// result panel follows 0.9 seconds later.
			Transform zhuangchangMC = Instantiate(Viewer.zhuangchangMC) as Transform;
			zhuangchangMC.parent= Viewer.transform;
			zhuangchangMC.localPosition= Vector3.zero;
			zhuangchangMC.localScale= Vector3.one;
			Invoke("advanceSuccess", 0.9f);
		}
		EventCenter.instance().asyn_send(this, "checkNextNode", null);
	}

	/// <summary>
	/// Runs through Invoke after the transition. heroInfo is the reloaded hero, and clearing
	/// animationOn re-enables the buttons.
	/// </summary>
	private void advanceSuccess() {
		Transform AdvanceSuccess = Instantiate(Viewer.AdvanceSuccessPanel) as Transform;
		AdvanceSuccess.parent= Viewer.transform;
		AdvanceSuccess.localPosition= Vector3.zero;
		AdvanceSuccess.localScale= Vector3.one;
		HeroAdvanceSuccess script = AdvanceSuccess.GetComponent<HeroAdvanceSuccess>();
		script.initData(heroInfo,_root);
		animationOn = false;
	}

	private void on_selectHero_click() {
		if (animationOn) {
			return;
		}
	}
	
	private void on_forward_click()
	{
		if (animationOn) {
			return;
		}
		if (heroInfo.getForwardlevel()>=7) {
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10190));
			return;
		}
		// Sends code 18-2 with the hero's backend id; the reply returns through Php_18_2.
		JSONNode node = new JSONClass();
		node["code"] 		= "18-2";
		node["data"] 		= new JSONClass();
		node["data"]["user_hero_id"] = heroInfo.getBackId();
		_root.NetProxyInc.send_to_socket_php(node,true);
	}

	private void on_return_click()
	{
		// With markTag 1, people info is hidden and the squad is either refreshed or added.
		// Otherwise people info and the generals list are re-added. Either way this controller is
		// deleted.
		if (markTag == 1) {
			_root.MVCManagerInc.hide_control("C_PeopleInfo");
			if (hasAdvanced) {
				(_root.MVCManagerInc.get_model("C_Squad") as M_Squad).refresh();
			} else {
				_root.MVCManagerInc.add_control("C_Squad",null);
			}
		} else {
			_root.MVCManagerInc.add_control("C_PeopleInfo",null);
			_root.MVCManagerInc.add_control("C_Generals",null);
		}
		_root.MVCManagerInc.del_control("C_GeneralsAdvanced");
	}

	public void Destroy()
	{
		// Releases the textures that initView loaded under the GeneralsAdvanced group.
		EventCenter.instance().remove(this,"Php_18_2");
		SceneConfig.instance().ReleaseTexture("GeneralsAdvanced");
	}
}
