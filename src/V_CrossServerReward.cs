using UnityEngine;

public class V_CrossServerReward : UnityEngine.MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public UIGrid RewardsListGrid;
	public Transform RewardsItem;
	public UIScrollView scrollView;
}
