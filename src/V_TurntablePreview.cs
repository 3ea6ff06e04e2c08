/*
 * Declares only a close-button trigger field for this view.
 */
using UnityEngine;

public class V_TurntablePreview : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;
}
