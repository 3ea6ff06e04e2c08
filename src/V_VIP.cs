/*
 * Holds the VIP screen's widgets: a progress slider with its number, left and right paging
 * triggers with their sprites, level title sprites, a scrollable content label, and the gift item
 * template with its grid.
 */
using UnityEngine;

public class V_VIP : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;

    public UISlider PercentGraphic;
    public UILabel PercentNum;

    public Transform LevelItem;
    public UISprite VipLevel;

    public MVCEventTrigger LeftBtn;
    public MVCEventTrigger RightBtn;
    public UISprite LeftSprite;
    public UISprite RightSprite;
    public UISprite VipLevelTitle;
    public UISprite VipLevelTitle1;

    public UILabel Content;
    public UILabel VipLevelLabel;
    public UIScrollView ContentScrollView;
    public Transform GiftItem;
    public UIGrid Grid;

}
