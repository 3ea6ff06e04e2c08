/*
 * References for the invitation screen: return, confirm and refresh buttons, a tips panel, a grid
 * and an item template.
 */
using UnityEngine;

public class V_GuildCopyInvitation : MonoBehaviour
{
    public MVCEventTrigger ReturnBtn;
    public MVCEventTrigger ConfirmBtn;
    public MVCEventTrigger RefreshBtn;

    public Transform TipsPanel;
    public UIGrid Grid;
    public Transform InvitationItem;
}
