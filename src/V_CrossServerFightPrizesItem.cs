using UnityEngine;

public class V_CrossServerFightPrizesItem : UnityEngine.MonoBehaviour
{
	public UISprite loseWin;
	public UISprite headPic;
	public UILabel money;
	public UILabel name;
	public UILabel Profitloss;
	public MVCEventTrigger getRewardBtn;
	public MVCEventTrigger[] zhanbaoBtn;
	public UILabel title;
}
