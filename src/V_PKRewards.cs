using UnityEngine;

/// <summary>
/// Holds only public serialized fields; the component has no behaviour of its own.
/// </summary>
public class V_PKRewards : MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public UIGrid RewardsListGrid;
	public Transform RewardsItem;
	public UIScrollView scrollview;
}
