/*
 * Drives one equipment slot of the squad screen. initData fills the name, strength level, icon,
 * background and suit effect from a Goods item. The two buttons send clicks either to the own
 * squad model, looked up as "C_Squad" through root, or to an M_ViewOtherSquad set by setMarkTag.
 * markTag 2 marks the slot as showing another player's squad; in that case the add button does
 * nothing and detail clicks go to that model. root must be assigned before initData or any
 * own-squad click, since both use it.
 */
using UnityEngine;

public class EquipInfo : MonoBehaviour
{

    /// <summary>
    /// Goods对象
    /// </summary>
    public Goods goodInfo;

    /// <summary>
    /// 名字
    /// </summary>
    public UILabel Name;
    /// <summary>
    /// 图标
    /// </summary>
    public UISprite Icon;
    /// <summary>
    /// 图标
    /// </summary>
    public UISprite IconBg;
    /// <summary>
    /// 锻造等级
    /// </summary>
    public UILabel StrengthLv;
	/// <summary>
	/// 进阶等级
	/// </summary>
	public UILabel ForwardLv;

    /// <summary>
    /// 套装特效
    /// </summary>
    public GameObject SuitEffect;

    /// <summary>
    /// 详细信息按钮
    /// </summary>
    public MVCEventTrigger IconBtn;
    /// <summary>
    /// 升级按钮
    /// </summary>
    public MVCEventTrigger AddBtn;

    public MainCore root;

    /// <summary>
    /// 分类
    /// </summary>
    public int category;

    /// <summary>
    /// 是界别显示用
    /// </summary>
    private int markTag;
    /// <summary>
    /// 主角等级
    /// </summary>
    private int userLv;

    /// <summary>
    /// 其他玩家Modeler
    /// </summary>
    private M_ViewOtherSquad viewerModeler;


    void Awake()
    {
        // Handlers are bound by method name, so renaming on_Icon_click or on_add_click means
        // changing these strings too; each click passes an EventData that wraps this slot.
        IconBtn.onClick.Add(new EventDelegate(this, "on_Icon_click", new EventData(this, null)));
        AddBtn.onClick.Add(new EventDelegate(this, "on_add_click", new EventData(this, null)));
    }

    /// <summary>
    /// on_add_clicks the specified e.
    /// </summary>
    /// <param name="e">E.</param>
    private void on_add_click(EventData e)
    {
        // Upgrading is offered only for an empty slot on the own squad; a filled slot, or markTag
        // 2, ignores the click.
        if (this.goodInfo == null && markTag != 2)
        {
            // Categories above 4 also need the treasure-strength system to be open. For example,
            // category 5 checks both systems, while category 3 checks only the equipment one.
            if (4 < category)
            {
                if (!SceneConfig.instance().checkSystemOpen(SystemType.TreasureStrength, true))
                {
                    return;
                }
            }

            if (SceneConfig.instance().checkSystemOpen(SystemType.EquipStrength, true))
            {
                // The squad model is told which category to strengthen, and then checkNextNode is
                // sent asynchronously through EventCenter.
                M_Squad modeler = (M_Squad)(root.MVCManagerInc.get_model("C_Squad"));
                //强化装备还是宝物
                modeler.initChangeEquip(category);

                EventCenter.instance().asyn_send(this, "checkNextNode", null);
            }
        }
    }

    /// <summary>
    /// on_Icon_clicks the specified e.
    /// </summary>
    /// <param name="e">E.</param>
    public void on_Icon_click(EventData e)
    {
        // With markTag 2 the goods go to the other-player model set by setMarkTag; otherwise the
        // own squad model shows them. goodInfo is passed as it is, even for an empty slot.
        if (markTag == 2)
        {
            viewerModeler.EquipInfo(goodInfo);
        }
        else
        {
            M_Squad modeler = (M_Squad)(root.MVCManagerInc.get_model("C_Squad"));
            modeler.EquipInfo(this.goodInfo);
        }
    }
    /// <summary>
    /// initData the specified good.
    /// </summary>
    /// <param name="good">Goods.</param>
    public void initData(Goods good)
    {
        this.goodInfo = good;
        if (this.goodInfo != null)
        {
            // The name is prefixed with the colour text that root returns for the item's star
            // count.
            this.Name.text = root.getTextColorByStars(goodInfo.getStars()) + goodInfo.getName();

            this.StrengthLv.text = goodInfo.getStrengthlevel().ToString();
            this.Icon.gameObject.SetActive(true);
            Icon.spriteName = good.getSmallIcon();
            IconBg.spriteName = HeroUtil.getEquipIconBgSprite(goodInfo.getStars());
            // The suit effect shows only for items whose suit id is above 0.
            if (0 < good.getSuit_id())
            {
                SuitEffect.SetActive(true);
            }
            else
            {
                SuitEffect.SetActive(false);
            }

			// Only type 11 goods update ForwardLv. A forward level of 0 clears the label, and for
			// other types the label keeps its previous text.
			if(this.goodInfo.getType() == 11){
			//宝物显示进阶等级
				if(0 < goodInfo.getForwardlevel())
				{
					ForwardLv.text = goodInfo.getForwardlevel().ToString ();
				}else
				{
					ForwardLv.text = "";
				}
			}
        }
        else
        {
            // With no goods only the icon is hidden; the name, strength and forward labels keep
            // their previous text.
            this.Icon.gameObject.SetActive(false);
        }
    }

    public string getId()
    {
        // Returns the goods' back id, or an empty string for an empty slot.
        if (goodInfo != null)
        {
            return goodInfo.getBackId();
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// 设置是界别显示用
    /// </summary>
    /// <param name="_markTag">Mark tag.</param>
    /// <param name="_userLv">User lv.</param>
    /// <param name="_modeler">Modeler.</param>
    public void setMarkTag(int _markTag, int _userLv,M_ViewOtherSquad _modeler)
    {
        // Stores the other-player model and the tag that the click handlers test.
        viewerModeler = _modeler;
        userLv = _userLv;
        markTag = _markTag;
    }

}
