using UnityEngine;

/// <summary>
/// Mirrors V_PKRewardsItem's fields, except that this scroll view field is named scrollView.
/// </summary>
public class V_CrossServerRewardItem : UnityEngine.MonoBehaviour
{
	public UILabel RewardType;
	public UIGrid ItemGrid;
	public Transform Item;
	public UIScrollView scrollView;
}
