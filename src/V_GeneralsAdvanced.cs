/*
 * Holds inspector references for the advancement screen. Paired arrays use slot 0 for the current
 * hero and slot 1 for the preview, while Items, ItemNums, ItemIcons and ItemIconBgs share one
 * index per material.
 */
using UnityEngine;

public class V_GeneralsAdvanced : MonoBehaviour
{
	public UITexture[] Icon;		//武将图片
	public UILabel[] Name;			//武将名字
	public UILabel[] Level;			//等级
	public UILabel[] Hp;			//生命值
	public UILabel[] Attack;		//攻击力
	public UILabel[] Def;			//防御值
	public UILabel[] MDef;			//术防
	public UILabel[] ForwardLevel;		//强化等级
	public UILabel[] QuatityLevel;		//强化品质
	
	public UILabel CostMoney;				//强化需要的铜钱
	public UISprite[] Item;					//强化需要的武将和道具
	public UILabel[] ItemNum;				//强化需要的武将和道具数量
	public GameObject[] LStars;                  //武将星级
	public GameObject[] RStars;                  //武将星级

	public GameObject RightPart;
	public GameObject[] Items;						//道具图标
	public UILabel[] ItemNums;						//道具数量
	
	public UISprite[] ItemIcons;					//物品&武将 图标
	public UISprite[] ItemIconBgs;					//物品&武将 图标背景
	public UISprite[] NationIcons;					//武将CATEGORY
	public MVCEventTrigger ReturnBtn;		
	public MVCEventTrigger AdvancedBtn;	
	public MVCEventTrigger SelectHeroBtn;	

	/// <summary>
	/// Material icons switch atlas by kind: items use ItemIconAtlas and hero cards use
	/// HeroIconAtlas.
	/// </summary>
	public UIAtlas ItemIconAtlas;
	public UIAtlas HeroIconAtlas;

	public Transform AdvanceSuccessPanel;
	public Transform zhuangchangMC;

	public GameObject RightBody;
	public GameObject ToTop;
	
	public UISprite[] SeniorHeroBg;
	public UISprite[] LowHeroBg;
}
