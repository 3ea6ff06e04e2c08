using UnityEngine;

public class V_CrossServerFightResult : UnityEngine.MonoBehaviour
{
	public  UISprite [] LeftGold;
	public  UISprite [] RightGold;
	public  UILabel LeftName;
	public  Transform RightWin;
	public  Transform RightLose;
	public  UILabel RightName;
	public MVCEventTrigger SureBtn;
	public MVCEventTrigger replayBtn;

	public UISprite leftText;
	public UISprite leftPic;
	public UISprite rightText;
	public UISprite rightPic;
}
