/*
 * Widgets of one sign-in row, which M_SignInItem fills, greys and populates with reward icons.
 */
using UnityEngine;

public class V_SignInItem : MonoBehaviour
{
	public MVCEventTrigger ReceiveBtn;
	public UILabel Name;
	public GameObject Tag;
	public GrayColor Gray;
	public UIGrid Grid;
	public Transform RewardMC;
}
