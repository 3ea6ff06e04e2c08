/*
 * Carries one field: the trigger for the close button.
 */
using UnityEngine;

public class V_WeekenShop : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;
}
