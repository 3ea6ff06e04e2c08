/*
 * Fills one hero entry in the generals list and routes its buttons. The icon opens hero details,
 * level-up opens the advancement screen, and the strength and fashion buttons open their own
 * screens. initData stores the hero's backend id, and each handler reloads the hero by that id
 * before passing it on.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

public class M_GeneralsItem : ModelBase
{
	public V_GeneralsItem			Viewer;					//对应的视图对象
	public C_GeneralsItem			Controller;			    //对应的控制对象
	
	private string herobackId;
	private Hero heroInfo;
	static Dictionary<string,int> it;

	public M_GeneralsItem()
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
	/// Refreshs the view.
	/// </summary>
	public void initData(Hero _hero)
	{
		heroInfo = _hero;
		herobackId = heroInfo.getBackId();
		Viewer.Name.text = heroInfo.getName();
		// The colour tint applies only above two stars: a 3-star hero uses bgColor, and a 2-star
		// hero stays white.
		if (heroInfo.getStars()>2) {
			Viewer.Name.color = HeroUtil.bgColor(heroInfo.getColor());
		} else {
			Viewer.Name.color = Color.white;
		}
		Viewer.Lv.text = "Lv." + heroInfo.getStrengthlevel();
		Viewer.Profession.spriteName = HeroUtil.getNationSpriteName(heroInfo.getNation(),heroInfo.getStars());
		Viewer.ForwardLv.text = "+" + heroInfo.getForwardlevel();
		string iconName = HeroIconUtil.getHeadPicBySelf(heroInfo,_root);
		Viewer.Icon.spriteName = iconName;
		Viewer.Icon.gameObject.GetComponent<UIButton>().normalSprite = iconName;
		Viewer.QuanlityIcon.spriteName = HeroUtil.getEquipIconBgSprite(heroInfo.getColor());
		// Stars must hold at least getStars() entries, or the indexing fails.
		for(int i=0,c = heroInfo.getStars();i < c; i++)
		{
			Viewer.Stars[i].SetActive(true);
		}
		Viewer.Quanlity.text = "" + heroInfo.getQuality();

		int position = heroInfo.getPosition();
		// Position 0 shows the fashion button in place of strength, and a negative position also
		// hides the on-stage label.
		if (0 == position) {
			Viewer.StrengthBtnObj.SetActive(false);
			Viewer.FashionClothBtnObj.SetActive(true);
		} else {
			Viewer.StrengthBtnObj.SetActive(true);
			Viewer.FashionClothBtnObj.SetActive(false);
		}

		if(position < 0)
		{
			Viewer.OnStageLabelObj.SetActive(false);
		}
	}
	
	/// <summary>
	/// Adds the event listener.
	/// </summary>
	private void AddEventListener()
	{
		// Both buttons route through on_click and are told apart by the event name.
		Viewer.IconBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this,"HeroInfo")));
		Viewer.LvUpBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this,"LevelUp")));
		Viewer.StrengthBtn.onClick.Add(new EventDelegate(this, "on_strength_click", new EventData(this, null)));
		Viewer.FashionClothBtn.onClick.Add(new EventDelegate(this, "on_fashionCloth_click", new EventData(this, null)));
	}

	private void on_click(EventData e) {
		switch (e.Name) {
		case "HeroInfo":
			HeroInfoClick();
			break;
		case "LevelUp":
			LevelUp();
			break;
		}
	}

	private void on_strength_click()
	{
		C_HeroStrength ctr = new C_HeroStrength();
		_root.MVCManagerInc.add_control("C_HeroStrength",ctr);
		ctr.Modeler.setInfo(_root.heroService.loadDataByBackId(herobackId),2);
		_root.MVCManagerInc.hide_control("C_PeopleInfo");
	}

	private void on_fashionCloth_click()
	{
		// Fashion closes the generals list outright rather than hiding it, and opens with entry
		// type 0.
		_root.MVCManagerInc.hide_control("C_PeopleInfo");
		_root.MVCManagerInc.del_control("C_Generals");
		C_FashionDress ctr = new C_FashionDress();
		_root.MVCManagerInc.add_control("C_FashionDress",ctr);
		ctr.Modeler.setComeInType(0);
	}

	private void HeroInfoClick () {
		C_HeroInfo ctr = new C_HeroInfo();
		_root.MVCManagerInc.add_control("C_HeroInfo",ctr);
		ctr.Modeler.SetInfo(_root.heroService.loadDataByBackId(herobackId),2);
	}
	
	private void LevelUp()
	{
		// Heroes under four stars are refused with a tip unless their position is 0. A 3-star hero
		// at position 1 is blocked; at position 0 it proceeds.
		if (heroInfo.getStars()<4 && heroInfo.getPosition()!=0) {
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10191));
			return;
		}
		C_GeneralsAdvanced ctr = new C_GeneralsAdvanced();
		_root.MVCManagerInc.add_control("C_GeneralsAdvanced",ctr);
		// markTag 2 makes the advancement screen's return button re-add people info and the
		// generals list.
		ctr.Modeler.initView(_root.heroService.loadDataByBackId(herobackId),2);
		_root.MVCManagerInc.hide_control("C_Generals");
		_root.MVCManagerInc.hide_control("C_PeopleInfo");
		EventCenter.instance().asyn_send(this, "checkNextNode", null);
	}

	public void Destroy()
	{

	}
}
