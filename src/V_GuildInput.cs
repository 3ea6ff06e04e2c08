/*
 * Input dialog with close, confirm and cancel buttons, a title, and an array of inputs.
 */
using UnityEngine;

public class V_GuildInput : MonoBehaviour
{	

    public MVCEventTrigger CloseBtn;
    public MVCEventTrigger ConfirmBtn;
    public MVCEventTrigger CancelBtn;
    public UIInput[] Input;
    public UILabel Title;
}
