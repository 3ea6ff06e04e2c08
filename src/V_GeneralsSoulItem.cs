using UnityEngine;

/// <summary>
/// Holds scene references for one soul row, with no logic.
/// </summary>
public class V_GeneralsSoulItem : MonoBehaviour
{
	public UILabel Lv;					//等级
	public UILabel Name;				//名字
	public UILabel ProgressNum;			//进度
	public UISprite QuanlityIcon;		//品质图标
	public UISprite Icon;				//头像
	public UISprite Nation;				//武将职业图标
	public GameObject[] Stars;           //武将星级
	public GameObject UnableSignObj;     //无法合成武将标记			

	public MVCEventTrigger IconBtn;		//按钮点击区域，点击此区域可以显示或隐藏 更多的按钮
	public MVCEventTrigger MixupBtn;	//武魂合体按钮
	public GameObject MixupBtnObj;      //武魂合体按钮
}
