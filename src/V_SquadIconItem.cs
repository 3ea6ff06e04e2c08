/*
 * Holds references to an icon's button, sprite, level label and selection border.
 */
using UnityEngine;

public class V_SquadIconItem : MonoBehaviour
{
    public MVCEventTrigger IconBtn;
    public UISprite Icon;
    public UILabel Level;
    public GameObject SelectedBorder;
}
