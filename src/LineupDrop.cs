/*
 * Draggable hero card for a lineup slot. SetParentPanel must run before initData, because initData
 * reads the root it stores while filling the name, level, portrait and background from a Hero.
 * Starting a drag remembers the current slot and lifts the card onto the drag panel. Releasing it
 * drops the card into a UIDragObject surface, swaps slots with another card, or returns it to the
 * remembered slot.
 */
using UnityEngine;
using SimpleJSON;

class LineupDrop : UIDragDropItem 
{
	private Transform parentPanel;
	private Transform lastParent;
	
	public UILabel Name;
	public UILabel StrengthLv;
	public UITexture RoleIcon;
	public UITexture RoleIconBg;
	
	private MainCore _root;
	
	public void SetParentPanel(Transform _mP,MainCore root)
	{
		parentPanel = _mP;
		_root = root;
	}
	
	public void initData(Hero hero)
	{
		if(hero == null)
		{
			// A missing hero shows a tip and leaves the labels and textures unchanged.
			SceneConfig.instance().show_systemTips(_root.getLanguageByCode(10265));
			return;
		}
		SceneConfig lconfig = SceneConfig.instance();
		
		Name.text = _root.getTextColorByStars(hero.getStars())+hero.getName()+"[00ff00] +"+hero.getForwardlevel();
		

	
		StrengthLv.text = "Lv."+hero.getStrengthlevel();
		if(hero.getDressdata()!=null&&hero.getDressdata().Count>0){
			// Heroes with dress data get a portrait derived from it; all textures go in the
			// "Lineup" group, which M_LineUp.Destroy releases.
			RoleIcon.mainTexture = lconfig.LoadTexture("DialogHead/"+HeroIconUtil.getQuanjiangPicBySelf(hero,_root), "Lineup");
		}else{
			RoleIcon.mainTexture = lconfig.LoadTexture("DialogHead/"+hero.getQuanjiangpic2(),"Lineup");
		}
		RoleIcon.MakePixelPerfect();
		RoleIconBg.mainTexture = lconfig.LoadTexture("CardBackGround/"+HeroUtil.getRoleIconBgTexture(hero.getColor()), "Lineup");
		RoleIconBg.MakePixelPerfect();
	}
	
	protected override void OnDragDropRelease(GameObject surface)
	{
		// Defaults to sending the card back to the slot the drag started from.
		mParent = lastParent;
		
		if (surface != null) 
		{
			UIDragObject dragItem = surface.GetComponent<UIDragObject>();
			LineupDrop targetItem = surface.GetComponent<LineupDrop>();
			if (dragItem != null)  
			{
				mParent = surface.transform;
				mTrans.parent = surface.transform;
			}
			else if( targetItem != null)
			{
				// Swap: this card takes the target's slot, and the target moves into the slot this
				// card left and is reset to its centre.
				mTrans.parent = surface.transform.parent;
				targetItem.mTrans.parent = mParent;
				targetItem.mParent = mParent;
				surface.transform.localPosition =Vector3.zero;

				mParent = mTrans.parent;
			}
		}
		base.OnDragDropRelease(surface);
		transform.localPosition = Vector3.zero;
	}
	
	protected override void OnDragDropStart()
	{
		lastParent = transform.parent;
		transform.parent = parentPanel;
		base.OnDragDropStart();
	}
}
