/*
 * Member list screen references: return, reject-all, members and audit buttons, and tab buttons.
 * There are two panels, each with a grid and row template: members use ItemObj and audit uses
 * AuditItemObj. It also holds an audit red dot and a JunwuPop transform.
 */
using UnityEngine;

public class V_GuildMember : MonoBehaviour
{	

    public MVCEventTrigger ReturnBtn;
	public MVCEventTrigger				OnekeyRejectBtn;	
	public MVCEventTrigger				MembersBtn;
	public MVCEventTrigger				AuditBtn;
	
	public Transform					ItemObj;
	public UIGrid						Grid;
	public Transform					JunwuPop;

    public GameObject                   MemberPanel;

    public TabButton[]                  TabBtn;

    public GameObject                   AuditPanel;
    public UIGrid                       AuditGrid;
    public Transform                    AuditItemObj;
    public GameObject AuditRedPoint;
}
