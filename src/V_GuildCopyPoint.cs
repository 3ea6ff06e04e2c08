/*
 * References for a copy point screen. They include team action buttons such as create, chat,
 * invite, order, auto select, drop view and hire, and templates for point, invitation and hire
 * rows. There are labels for coins, team count, gains and copy name, panels for rewards, tips and
 * fight order, and a no-team hint. IsCaptain is a plain flag stored alongside these references.
 */
using UnityEngine;

public class V_GuildCopyPoint : MonoBehaviour
{
    public MVCEventTrigger ReturnBtn;
    public MVCEventTrigger CreateTeamBtn;
    public MVCEventTrigger ChatBtn;
    public MVCEventTrigger CloseBtn;
    public MVCEventTrigger InvitationBtn;
    public MVCEventTrigger OrderBtn;
    public MVCEventTrigger AutoSelectBtn;
    public MVCEventTrigger ViewDropBtn;
    public MVCEventTrigger HireBtn;
    public UILabel Coin;
    public UIGrid Grid;
	public Transform    PointItem;	
    public Transform    InvitationItem;
    public Transform    HireItem;	
    public bool         IsCaptain;      //是否队长
    public GameObject   AutoSelected;
    public UILabel TeamNum;
    public UILabel GainCoins;
    public UILabel CopyName;
    public Transform    RewardWindow;
    public UITexture    BossIcon;
    public Transform    TipsPanel;
    public UILabel ReturnBtnLabel;
    public Transform FightSortPanel;

    public GameObject NoTeamTips;
}
