/*
 * Report window with a close button, a node container and a report item template.
 */
using UnityEngine;

public class V_GuildFightReport : MonoBehaviour
{	
	public MVCEventTrigger				CloseBtn;
	
	public Transform					Node;
	public Transform					ReportItem;
}
