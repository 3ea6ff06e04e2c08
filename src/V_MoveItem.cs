/*
 * References for one log row, filled by M_MoveItem.setInfo: an icon button and sprite, plus time,
 * level and text labels.
 */
using UnityEngine;

public class V_MoveItem : MonoBehaviour
{
    public MVCEventTrigger iconBtn;

    public UISprite icon;

    public UILabel timeLabel;

    public UILabel level;

    public UILabel label;
}
