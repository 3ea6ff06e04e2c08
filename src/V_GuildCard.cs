/*
 * Card showing a name, a health bar and a round number. playAni plays a named clip on the legacy
 * animation component.
 */
using UnityEngine;

public class V_GuildCard : ViewBase
{
	public UILabel Name;	//名字
	public UISprite BloodMc;	//血条
	public UILabel WinRoundNum;	//战斗第几回合
	public SpriteRenderer HeadTexture;

    public void playAni(string Name)
    {
        animation.Play(Name);
    }
}
