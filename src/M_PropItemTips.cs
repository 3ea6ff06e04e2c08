/*
 * Fills the item tips popup from one of three sources: an item JSON (setInfo), a Goods object
 * (setGoodInfo) or separate gift values (setGiftInfo). The close button, when the view has one,
 * removes the C_PropItemTips controller by name.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// PropItemTips
/// </summary>
public class M_PropItemTips : ModelBase
{
    public V_PropItemTips Viewer;
    public C_PropItemTips Controler;

    #region publick
    public M_PropItemTips()
    {

    }

    /// <summary>
    /// 初始化事件代理
    /// </summary>
    public void init()
    {
        if (Viewer.CloseBtn != null)
        {
            Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this)));
        }
    }

    public void on_click(EventData e)
    {
        _root.MVCManagerInc.del_control("C_PropItemTips");
    }

    #region 设置道具信息
    /// <summary>
    /// 设置道具信息
    /// </summary>
    /// <param name="info">道具信息</param>
    public void setInfo(JSONNode info)
    {
        string id = (string)info["id"];
        // The bag lookup only chooses the atlas. If the id is unknown, the atlas is left as the
        // view had it, and all texts still come from info.
        JSONNode goodNode = _root.BagDataInc.getItemInfoById(id);
        if (goodNode != null)
        {

            int type = goodNode["type"].AsInt;
            // Types 5, 1 and 14 share atlas 1, type 7 uses atlas 3, type 12 uses atlas 2, and
            // anything else uses atlas 0.
            if (type == 5)
            {
                Viewer.Icon.atlas = Viewer.Atlas[1];
            }
            else if (type == 1 || type == 14)
            {
                Viewer.Icon.atlas = Viewer.Atlas[1];
            }
            else if (type == 7)
            {
                Viewer.Icon.atlas = Viewer.Atlas[3];
            }
            else if (type == 12)
            {
                Viewer.Icon.atlas = Viewer.Atlas[2];
            }
            else
            {
                Viewer.Icon.atlas = Viewer.Atlas[0];
            }
        }

         int stars = info["stars"].AsInt;
        // Reads icon1 and count, which the icon cells write into this same node before it is
        // passed here.
        Viewer.Icon.spriteName = (string)info["icon1"];
        Viewer.Num.text = (string)info["count"];
        Viewer.IconBg.spriteName = HeroUtil.getEquipIconBgSprite(stars);
        Viewer.Name.text = _root.getTextColorByStars(stars) + (string)info["name"];
        Viewer.Intro.text = (string)info["intro"];
    }

    /// <summary>
    /// 设置物品信息
    /// </summary>
    public void setGoodInfo(Goods good)
    {
        int stars = good.getStars();
        Viewer.Icon.spriteName = good.getSmallIcon();
        Viewer.IconBg.spriteName = HeroUtil.getEquipIconBgSprite(stars);
        Viewer.Name.text = _root.getTextColorByStars(stars) + good.getName();
        Viewer.Intro.text = good.getIntro();
        // The count text is prefixed with language entry 10142.
        Viewer.Num.text = _root.getLanguageByCode(10142) + good.getCount();
    }
    /// <summary>
    /// 设置道具信息(主要是用于礼包抽奖信息准备的)
    /// </summary>
    /// <param name="info">道具信息</param>
    public void setGiftInfo(int stars,string name,string icon,string intro,string count,int itemType,bool isSuit)
    {
        // The suit effect is only ever switched on here, never off, and the atlas changes only for
        // item types 1, 5 and 14. Other view fields keep whatever the view already holds.
        if (isSuit)
        {
            this.Viewer.SuitEffect.SetActive(true);
        }
        if (itemType == 1 || itemType == 5 || itemType == 14)
        {
            Viewer.Icon.atlas = Viewer.Atlas[0];
        }
        Viewer.Icon.spriteName = icon;
        
        Viewer.IconBg.spriteName = HeroUtil.getEquipIconBgSprite(stars);
        Viewer.Name.text = _root.getTextColorByStars(stars) + name;
        Viewer.Intro.text = intro;
        Viewer.Num.text = _root.getLanguageByCode(10142) + count;
    }

    #endregion
    #endregion
}
