/*
 * One invite list row with an accept button, player details, an icon and a node title label.
 */
using UnityEngine;

public class V_GuildCopyInviteMainItem : MonoBehaviour
{
    public MVCEventTrigger AcceptBtn;

    public UILabel PlayerName;
    public UILabel GuildName;
    public UILabel PlayerFight;
    public UILabel PlayerLevel;
    public UISprite PlayerIcon;
    public UILabel NodeTitle;
}
