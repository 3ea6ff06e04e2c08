using UnityEngine;

public class V_GeneralsItem : MonoBehaviour
{
	public UILabel Lv;					//等级
	public UILabel Name;				//名字
	public UILabel ForwardLv;				//强化等级
	public UILabel Quanlity;			//品质等级
	public UISprite Profession;			//武将职业图标
	public UISprite QuanlityIcon;		//品质图标
	public UISprite Icon;				//头像

	/// <summary>
	/// Indexed by star count, so it needs as many entries as the highest star count.
	/// </summary>
	public GameObject[] Stars;           //武将星级
	/// <summary>
	/// Hidden when the hero's position is negative.
	/// </summary>
	public GameObject OnStageLabelObj;         //上阵标记
	public GameObject StrengthBtnObj;          //武将强化按钮
	public GameObject FashionClothBtnObj;      //时装设置按钮
	public MVCEventTrigger LvUpBtn;		//升级的图片按钮
	public MVCEventTrigger FashionClothBtn;		//时装的按钮
	public MVCEventTrigger StrengthBtn;		//升级的文字按钮
	public MVCEventTrigger IconBtn;		//按钮点击区域
}
