/*
 * Scene references for the guild build screen: the close button, currency and contribution labels,
 * an array of action buttons, a separate array of GrayColor components, and level, experience,
 * next-level and dynamic labels.
 */
using UnityEngine;

public class V_GuildBuild : MonoBehaviour
{	
	public MVCEventTrigger					CloseBtn;

    public UILabel PersonalContribute;
    public UILabel Coin;
    public UILabel Gold;

    public MVCEventTrigger[] Btns;
    public GrayColor[] BtnColors;

    public UILabel GuildLv;
    public UILabel BulidExp;
    public UILabel NextLevelNeed;
    public UILabel BuildDynamic;
}
