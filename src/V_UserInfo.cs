/*
 * Holds the scene references for a user details panel: close and confirm triggers, avatar sprites,
 * and labels for identity, level, currencies, souls, power and experience. It also holds next and
 * full times for Physical and Endurance, an experience bar, and the rename controls with their
 * input field.
 */
using UnityEngine;

public class V_UserInfo : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;
    public MVCEventTrigger ConfirmBtn;

    public UISprite Icon;
    public UISprite IconBg;
    public UILabel Name;
    public UILabel Level;
    public UILabel VipLevel;
    public UILabel UserId;
    public UILabel Coin;
    public UILabel Gold;
    public UILabel HeroSoul;
    public UILabel JadeSoul;
    public UILabel Power;
    public UILabel Exp;
    public UILabel Physical;
    public UILabel Endurance;
    public UIProgressBar ExpProgress;
    public UILabel PhysicalNextTime;
    public UILabel PhysicalFullTime;
    public UILabel EnduranceNextTime;
    public UILabel EnduranceFullTime;
    public GameObject ChangeNameObj;
    public MVCEventTrigger OpenChangeNameBtn;
    public MVCEventTrigger CloseChangeNameBtn;
    public MVCEventTrigger ChangeNameBtn;
    public UIInput ChangeName;
}
