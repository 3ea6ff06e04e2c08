using UnityEngine;

public class V_CrossServerFightReward : UnityEngine.MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public UIGrid rewardListGrid;
	public Transform rewarItem;
	public UIScrollView rewardScrollView;
	public Transform tip;
}
