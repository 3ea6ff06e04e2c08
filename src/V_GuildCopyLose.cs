/*
 * Defeat screen references: both side names, buttons named for stronger, train, equip and artifact
 * options, and the report, replay and confirm buttons.
 */
using UnityEngine;

public class V_GuildCopyLose : MonoBehaviour
{	
	public UILabel                      LeftName;
	public UILabel                      RightName;

	public MVCEventTrigger				StrongerBtn;
	public MVCEventTrigger				TrainBtn;
	public MVCEventTrigger				EquipBtn;	
    public MVCEventTrigger				ArtifactBtn;
	public MVCEventTrigger				CheckReportBtn;
	public MVCEventTrigger				ReplayBtn;
	public MVCEventTrigger				ConfirmBtn;
}
