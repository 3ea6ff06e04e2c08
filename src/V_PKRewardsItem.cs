using UnityEngine;

/// <summary>
/// Mirrors V_CrossServerRewardItem, but here the scroll view field is lower-case scrollview.
/// </summary>
public class V_PKRewardsItem : MonoBehaviour
{
	public UILabel RewardType;
	public UIGrid ItemGrid;
	public Transform Item;
	public UIScrollView scrollview;
}
