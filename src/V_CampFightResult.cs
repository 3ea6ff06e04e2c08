using UnityEngine;

public class V_CampFightResult : MonoBehaviour
{
	public MVCEventTrigger SureBtn;
	public MVCEventTrigger ReplayBtn;
	public UISprite[] LeftGold;
	public UISprite[] RightGold;
	public UISprite leftPic;
	public UISprite rightPic;
	public UISprite leftText;
	public UISprite rightText;
	public UILabel LeftName;
	public UILabel RightName;
}
