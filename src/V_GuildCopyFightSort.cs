/*
 * References for the fight order screen: return and confirm buttons, an item template, a grid and
 * a scroll view.
 */
using UnityEngine;

public class V_GuildCopyFightSort : MonoBehaviour
{
    public MVCEventTrigger ReturnBtn;
    public MVCEventTrigger ConfirmBtn;

    public Transform item;
    public UIGrid Grid;
    public UIScrollView ScrollView;
}
