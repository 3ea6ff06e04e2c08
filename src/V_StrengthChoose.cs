/*
 * Exposes a single close-button trigger field and nothing else.
 */
using UnityEngine;

public class V_StrengthChoose : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;
}
