using UnityEngine;

/// <summary>
/// Attr and Attr_Panel are separate arrays, each sized by what the prefab assigns. Code that
/// indexes one must not assume the other's length.
/// </summary>
public class V_FashionDress : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;
    public MVCEventTrigger FashionHouseBtn;
    public MVCEventTrigger AddFashionDressBtn;
    public MVCEventTrigger ChageFashionDressBtn;
    public MVCEventTrigger StrengthBtn;
    public MVCEventTrigger DisChargeBtn;
    public MVCEventTrigger ShowDressInfoView;
    public MVCEventTrigger FashionInfoCloseBtn;
    public UILabel FightScore;
    public UILabel Copper;
    public UILabel Gold;
    public UITexture RoleHeroPic;
    public UISprite RoleHeroBgPic;
    public UISprite ZiSeBgPic;
    public UISprite FashionDressPic_Small;
    public Transform UnDressIcon;
    public UILabel FashionDressName;
    public UILabel FashionLevel;
    public UILabel[] Attr;
    public Transform DressInfoView;
    public UITexture FashionDressPic_Big;
    public UILabel FashionDressName_Panel;
    public UILabel FashionLevel_Panel;
    public UILabel Fashionintro;
    public UILabel[] Attr_Panel;
}
