using UnityEngine;

public class V_CrossServerFightCheer : UnityEngine.MonoBehaviour
{
	public UILabel[] name;
	public UILabel[] serverID;
	public UISprite[] headPic;//阵容中英雄头像图片
	public UILabel[] level;
	public UILabel[] strength;
	public MVCEventTrigger[] choicePoint;
	public UILabel getMoney;
	public UILabel getShengwang;
	public UILabel costMoney;
	public MVCEventTrigger confirm;
	public MVCEventTrigger cancel;
	public MVCEventTrigger close;

}
