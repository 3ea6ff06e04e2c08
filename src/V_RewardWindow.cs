/*
 * Inspector references for the reward window: close and confirm buttons, reward grid and prefab,
 * title and two value labels.
 */
using UnityEngine;

public class V_RewardWindow : MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger ConfirmBtn;
	public UIGrid Grid;
	public Transform RewardMC;
	public UILabel Title;
	public UILabel OldTili;
	public UILabel NewTili;
	
}
