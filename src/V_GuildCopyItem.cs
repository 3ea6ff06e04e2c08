/*
 * One copy entry with icon and drop-check buttons, a name, two icons, a team count, condition text
 * and a GrayColor component.
 */
using UnityEngine;

public class V_GuildCopyItem : MonoBehaviour
{
	public MVCEventTrigger	IconBtn;
    public MVCEventTrigger CheckDropBtn;

	public UILabel		   Name;
	public UISprite		   Icon;	
    public UITexture BossIcon;
    public UILabel TeamNum;
    public UILabel ConditionDesc;
    public GrayColor GrayColor;
}
