/*
 * Drives one bond slot in the squad screen. Build stores the root and the slot index and binds the
 * two buttons. initIcon then puts the slot in one of three states: filled with a hero, empty and
 * open with the add marker shown, or locked. The click handlers test the active flags of AddObj
 * and JiesuoObj that initIcon sets. setViewOtherSquad switches the slot to read-only viewing of
 * another player's squad.
 */
using UnityEngine;

public class JibanIconItem : MonoBehaviour {

    /// <summary>
    /// MainCore
    /// </summary>
    private MainCore _root;

    /// <summary>
    /// 解锁纹理
    /// </summary>
    public GameObject JiesuoObj;

    /// <summary>
    /// 增加按钮
    /// </summary>
    public GameObject AddObj;

    /// <summary>
    /// 英雄icon
    /// </summary>
    public UISprite HeroIcon;

    /// <summary>
    /// 增加英雄按钮
    /// </summary>
    public MVCEventTrigger AddBtn;
    /// <summary>
    /// 英雄详情按钮
    /// </summary>
    public MVCEventTrigger IconBtn;
    /// <summary>
    /// 名字
    /// </summary>
    public UILabel HeroName;

    /// <summary>
    /// 英雄Index
    /// </summary>
    public int heroIndex;
    /// <summary>
    /// 这个图标的英雄信息
    /// </summary>
    private Hero heroinfo;
    /// <summary>
    /// 查看其他玩家
    /// </summary>
    private M_ViewOtherSquad viewOtherSquad;

    public void setViewOtherSquad(M_ViewOtherSquad _viewother)
    {
        viewOtherSquad = _viewother;
    }

    public void Build(MainCore root, int index)
    {
        this._root = root;
        this.heroIndex = index;
        // Handlers are bound by method name, so these strings must match the handler method names
        // below.
        AddBtn.onClick.Add(new EventDelegate(this, "on_add_click", new EventData(this, null)));
        IconBtn.onClick.Add(new EventDelegate(this, "on_heroinfo_click", new EventData(this, null)));
    }

    /// <summary>
    /// on_add_clicks this instance.
    /// </summary>
    private void on_add_click()
    {
        //替换英雄功能tips
        if (null != viewOtherSquad)
        {
            // Another player's squad can't be changed, so adding is ignored once viewOtherSquad is
            // set.
            return;
        }


        // Only an open empty slot, where initIcon showed AddObj, asks the squad model to add a
        // hero at heroIndex.
        if (AddObj.activeSelf == true)
        {
            M_Squad modeler = (M_Squad)(_root.MVCManagerInc.get_model("C_Squad"));            
            modeler.jibanAdd(heroIndex);
        }
    }

    /// <summary>
    /// on_heroinfo_clicks this instance.
    /// </summary>
    private void on_heroinfo_click()
    {

        //查看我的阵容英雄详情
        if (JiesuoObj.activeSelf == false)
        {
            // Details open unless the slot shows the lock. The new C_HeroInfo is registered under
            // "C_HeroInfo", and its Modeler is assigned only in C_HeroInfo.Build, so the next
            // lines rely on add_control having built it.
            C_HeroInfo heroinfoControl = new C_HeroInfo();
            _root.MVCManagerInc.add_control("C_HeroInfo", heroinfoControl);
            // For another player's squad, the model first gets that squad's model and mode 4; the
            // own squad uses mode 5.
            if (null != viewOtherSquad)
            {
                heroinfoControl.Modeler.setViewOthers(viewOtherSquad);
                heroinfoControl.Modeler.SetInfo(heroinfo, 4);
            }
            else
            {
                heroinfoControl.Modeler.SetInfo(heroinfo, 5);
            }          
        }

    }

    /// <summary>
    /// 初始化Icon
    /// </summary>
    /// <param name="locked">If set to <c>true</c> locked.</param>
    /// <param name="_heroinfo">英雄数据</param>
    public void initIcon(bool locked, Hero _heroinfo)
    {
        // A hero hides both the add and lock markers and shows its icon and a colour-tagged name,
        // with the colour taken from getColor.
        if (_heroinfo != null)
        {
            heroinfo = _heroinfo;
            this.HeroIcon.spriteName = heroinfo.getHeroIcon();
            int herocolor = heroinfo.getColor();
            this.HeroName.text = string.Format("{0}{1}", _root.getTextColorByStars(heroinfo.getColor()), heroinfo.getName());
            AddObj.SetActive(false);
            JiesuoObj.SetActive(false);
        }
        else
        {
            // Without a hero the name is cleared and the sprite name is set to "--". locked then
            // decides between the lock and the add marker, which in turn gate the two click
            // handlers.
            HeroName.text = string.Empty;
            HeroIcon.spriteName = "--";
            if (locked)
            {
                AddObj.SetActive(false);
                JiesuoObj.SetActive(true);
            }
            else
            {
                AddObj.SetActive(true);
                JiesuoObj.SetActive(false);
            }

        }
    }
}
