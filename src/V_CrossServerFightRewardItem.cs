using UnityEngine;

public class V_CrossServerFightRewardItem : UnityEngine.MonoBehaviour
{
	public UILabel rewardTitle;
	public UISprite headPic;
	public UILabel name;
	public MVCEventTrigger getRewardBtn;	
}
