/*
 * Holds the inspector references that M_LimitShop fills and clones rows from.
 */
using UnityEngine;

public class V_LimitShop : MonoBehaviour
{
    public UILabel time;
    public UILabel restTime;
	public UIGrid grid;
	public UIScrollView scrollView;
    public Transform item;
    public Transform RewardMC;
}
