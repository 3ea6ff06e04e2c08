using UnityEngine;

public class V_CrossServerFightPrizes : UnityEngine.MonoBehaviour
{
	public UILabel title;
	public MVCEventTrigger CloseBtn;
	public UIGrid rewardListGrid;
	public Transform rewarItem;
	public UIScrollView rewardScrollView;
	public UILabel tip;
}
