using UnityEngine;

/// <summary>
/// 邀请码视图
/// </summary>
public class V_InviteCode : MonoBehaviour
{
    /// <summary>
    /// Holds only references; this view does no input checking of its own.
    /// </summary>
    public MVCEventTrigger ConfirmBtn;
    public UIInput InputCode;
}
