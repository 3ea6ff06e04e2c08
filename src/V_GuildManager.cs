/*
 * Guild manager menu with a close button and an array of menu buttons.
 */
using UnityEngine;

public class V_GuildManager : MonoBehaviour
{	
	public MVCEventTrigger				CloseBtn;

    public MVCEventTrigger[] BtnMenu;
}
