/*
 * Guild main screen references: announcement, message, other-guilds and fight buttons, and arrays
 * of module buttons, upgrade buttons and level labels. It also holds guild info labels and
 * transforms for a button menu and an upgrade popup.
 */
using UnityEngine;

public class V_GuildMain : MonoBehaviour
{	
	public MVCEventTrigger				AnnouncementBtn;
	public MVCEventTrigger				MessageBtn;	
	public MVCEventTrigger				OtherGuildsBtn;
	public MVCEventTrigger				GangFightBtn;


    public MVCEventTrigger[] ModuleBtns;
    public MVCEventTrigger[] UpgradeBtns;
    public UILabel[] Levels;

    public UILabel Announcement;
    public UILabel GuildName;
    public UILabel PersonalContribution;
    public UILabel GuildNum;
    public UILabel GuildExp;

    public Transform GuildBtnMenu;
    public Transform UpgradePop;
    public UILabel ArmyFightTips;
}
