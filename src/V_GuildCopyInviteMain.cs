/*
 * Return and confirm buttons, plus the grid and item template for the invite list.
 */
using UnityEngine;

public class V_GuildCopyInviteMain : MonoBehaviour
{
    public MVCEventTrigger ReturnBtn;
    public MVCEventTrigger ConfirmBtn;

    public UIGrid Grid;
    public Transform InvitationItem;
}
