/*
 * List window with a close button, a scroll view transform and a row template.
 */
using UnityEngine;

public class V_GuildMove : MonoBehaviour
{
    public MVCEventTrigger closeBtn; 
	public Transform				ScrollView;		//列表

    public Transform Item;

}
