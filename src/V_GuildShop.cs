/*
 * Guild shop references: a close button and two tabs, each with its own sprite, UIButton and
 * label. It also holds a shop item template with a grid and scroll view, a reward popup, and
 * labels for cooldown, power, coin, gold, level, experience, next-level need and contribution.
 */
using UnityEngine;


public class V_GuildShop : MonoBehaviour
{
	public MVCEventTrigger				CloseBtn;
	public MVCEventTrigger				Tab1Btn;
    public MVCEventTrigger				Tab2Btn;

    public UISprite                     Tab1BtnSprite;
    public UISprite                     Tab2BtnSprite;
    public UIButton                     Tab1Button;
    public UIButton                     Tab2Button;

    public UILabel                      Tab1Label;
    public UILabel                      Tab2Label;

    public Transform                    ShopItem;
    public UIGrid                       Grid;
    public UIScrollView                 ScrollView;

    public Transform RewardPop;

    public UILabel CoolTime;
    public UILabel Power;

    public UILabel Coin;
    public UILabel Gold;
    public UILabel Level;

    public UILabel CureExp;
    public UILabel NextNeedExp;
    public UILabel CurContribute;
}
