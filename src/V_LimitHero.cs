/*
 * Holds the inspector references for a limited hero-draw screen. These cover time and cost labels,
 * an instruction panel with open, close and confirm triggers, and a ranking list with its row
 * prefab, grid and scroll view. The rest are a hero preview with previous and next buttons, draw
 * and gift buttons, and a reward prefab.
 */
using UnityEngine;

public class V_LimitHero : ViewBase
{
    public UILabel StartTime;
    public UILabel RemainTime;
    public UILabel FreeTime;
    public UILabel GoldCost;
    public MVCEventTrigger OpenInstructionBtn;
    public MVCEventTrigger CloseInstructionBtn;
    public MVCEventTrigger SureInstructionBtn;
    public GameObject InstructionPanel;
    public UILabel[] MyInfos;
    public Transform RankItem;
    public UIScrollView RankScrollView;
    public UIGrid RankGrid;
    public UILabel[] Rank;
    public UILabel[] RankRewards;
    public UILabel GetFiveStarts;
    public Transform HeroTexture;
    public MVCEventTrigger PreviousBtn;
    public MVCEventTrigger NextBtn;
    public Transform Hero;
    public UILabel heroName;
    public UISprite[] heroStarts;
    public MVCEventTrigger OneGodCard;
    public MVCEventTrigger TenGodCard;
    public MVCEventTrigger HandToTenBtn;
    public MVCEventTrigger PreviewHeroBtn;
    public MVCEventTrigger FreeGetBtn;
    public MVCEventTrigger GoldGetBtn;
    public MVCEventTrigger BuyGiftClose;
    public Transform rewardMC;
    public Transform TipPanel;
    public GameObject ChouCard;
    public UILabel OneGodPrice;
    public UILabel TenGodOriginalPrice;
    public UILabel TenGodPrice;
    public UILabel GodNums;
    public UILabel Txt_Point;
    public UILabel Txt_Reward;
}
