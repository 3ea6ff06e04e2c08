/*
 * Inspector references for the login-days window: close button, scroll view, grid and row prefabs.
 */
using UnityEngine;

public class V_LoginDays : MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public UIScrollView ScrollView;
	public UIGrid Grid;
	public Transform SignInItemMC;
	public Transform SignInRewardMC;
}
