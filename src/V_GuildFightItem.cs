/*
 * One fight result row with side names, win and lose marks for each side, both icons, the round
 * number, and a fight info node with its button.
 */
using UnityEngine;

public class V_GuildFightItem : MonoBehaviour
{
	public UILabel						LeftName;	
	public UILabel						RightName;

    public Transform WinLeftMc;
    public Transform LoseLeftMc;
    public Transform WinRightMc;
    public Transform LoseRightMc;
    public UISprite LeftIconMc;
    public UISprite RightIconMc;

    public UILabel RoundNum;

    public Transform FightInfoMc;
    public MVCEventTrigger FightInfoBtn;
}
