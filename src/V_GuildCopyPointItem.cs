/*
 * One team row with join and fight buttons, its number, team and captain details, guild, fight
 * value, icon and team count, plus objects for a waiting button and a first line.
 */
using UnityEngine;

public class V_GuildCopyPointItem : MonoBehaviour
{
    public MVCEventTrigger JoinBtn;
    public MVCEventTrigger FightBtn;

    public UILabel Number;

    public UILabel TeamName;
	public UILabel CaptainName;
	public UILabel CaptainLevel;
	public UILabel GuildName;
    public UILabel FightValue;
    public GameObject WaitFightBtn;
    public GameObject FirstLine;
    public UISprite UserIcon;
    public UILabel TeamsNum;

}
