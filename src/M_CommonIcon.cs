/*
 * Fills one reward or item icon cell and opens a detail window when it is tapped. setUIInfo,
 * called directly or through setRewardInfo, sets the sprites and atlas and records type, itemType,
 * id and the item JSON. on_click later reads those fields to pick which detail controller to
 * register with the MVC manager. init must run after Viewer is assigned, because it wires the icon
 * button to on_click. For outfit rewards whose icon field holds two comma-separated parts,
 * setRewardInfo first reduces icon, name and intro to the part that matches the player's gender.
 */
using SimpleJSON;

/// <summary>
/// 公共Icon模块
/// </summary>
public class M_CommonIcon : ModelBase
{
    public V_CommonIcon Viewer;
    public C_CommonIcon Controler;

    /// <summary>
    /// Item JSON kept from the last setUIInfo call whose mInfo had a type. The fallback branch of
    /// on_click passes it unchanged to the tips window.
    /// </summary>
    private JSONNode iconInfo;
    private int iconType;
    private int Iconcategory;
    private string id;
    /// <summary>
    /// Outer reward category. setRewardInfo sets it from the reward string and setUIInfo sets it
    /// again from its parameter.
    /// </summary>
    private int type;
    /// <summary>
    /// Item subtype read from mInfo["type"]. On a fresh instance it stays 0 until a setUIInfo call
    /// supplies a mInfo with a type.
    /// </summary>
    private int itemType;


    #region public
    public M_CommonIcon()
    {

    }

    public void init()
    {
        // The delegate names on_click as a string, so renaming that method breaks the binding
        // without a compile error.
        Viewer.IconBtn.onClick.Add(new EventDelegate(this, "on_click", new EventData(this)));
    }

    public void Destroy()
    {


    }


    /// <summary>
    /// icon点击
    /// </summary>
    public void on_click()
    {
        //英雄
        if (type == 4)
        {
            // Branch order decides routing. Type 4 is tested first, then itemType 7, 1 and 11, and
            // only after those type 5 and type 1. An entry with itemType 1 therefore opens
            // equipment info whatever its outer type is, unless that type is 4.
            C_HeroInfo iIcon = new C_HeroInfo();
            _root.MVCManagerInc.add_control("C_HeroInfo", iIcon);
            Hero hero = _root.heroService.LoadSampleById(id);
            iIcon.Modeler.SetInfo(hero, 3);
        }
        else if (itemType == 7)//碎片
        {
            C_HeroInfo iIcon = new C_HeroInfo();
            _root.MVCManagerInc.add_control("C_HeroInfo", iIcon);
            string sql = "SELECT * FROM sg_item WHERE id = ?";
            // Looks up the fragment row by id. If several rows match, the last combine_id read
            // wins; if none match, heroId stays empty and that empty id is what reaches
            // LoadSampleById.
            SQLiteQuery qr = new SQLiteQuery(_root.ConnDBInc.DB, sql);
            qr.Bind(id);
            string heroId = string.Empty;
            while (qr.Step())
            {
                heroId = qr.GetString("combine_id");
            }
            // Release runs after the loop and before the hero is loaded, so the query is freed
            // even when no row matched.
            qr.Release();
            Hero hero = _root.heroService.LoadSampleById(heroId);
            iIcon.Modeler.SetInfo(hero, 3);
        }
        else if (itemType == 1)
        {
            Goods good = _root.BagDataInc.LoadSampleById(id);

            // A positive suit id selects the suit-equipment panel and any other value the plain
            // one. Both panels are registered under the same "C_EquipInfo" key.
            if (0 < good.getSuit_id())
            {
                C_SuitEquipInfo iSuEiIcon = new C_SuitEquipInfo();
                _root.MVCManagerInc.add_control("C_EquipInfo", iSuEiIcon);
                iSuEiIcon.Modeler.SetInfo(good, 6);
            }
            else
            {
                C_EquipInfo iEiIcon = new C_EquipInfo();
                _root.MVCManagerInc.add_control("C_EquipInfo", iEiIcon);
                iEiIcon.Modeler.SetInfo(good, 6);
            }
        }
        else if (itemType == 11)
        {
            Goods good = _root.BagDataInc.LoadSampleById(id);
            C_TreasureInfo iTi = new C_TreasureInfo();
            _root.MVCManagerInc.add_control("C_TreasureInfo", iTi);
            iTi.Modeler.SetInfo(good, 5);
        }
        else if (type == 5)
        {
            C_PetDetailInfo iPet = new C_PetDetailInfo();
            _root.MVCManagerInc.add_control("C_PetDetailInfo", iPet);
            // int.Parse throws FormatException unless id is a plain integer string, so pet ids
            // must be numeric.
            iPet.Modeler.setLookPetInfo(int.Parse(id));
        }
        else if(type==1){
            // Type 1, listed as currency in M_RewardWindow's parameter notes, opens nothing.
            return;
        }
        else
        {
            // Every remaining case shows the generic tips window with iconInfo, which case 3 of
            // setUIInfo has extended with the count.
            C_PropItemTips ptt = new C_PropItemTips();
            _root.MVCManagerInc.add_control("C_PropItemTips", ptt);
            ptt.Modeler.setInfo(iconInfo);
        }
    }

    public void setUIInfo(int type, string icon, string iconbg, int stars, string name, string count, JSONNode mInfo = null)
    {

        // id and itemType are replaced only when mInfo has a type; otherwise the values from
        // setRewardInfo or an earlier call stay. Because this runs after setRewardInfo assigns id,
        // the id in mInfo wins when both exist.
        if (mInfo != null && mInfo["type"] != null)
        {
            iconInfo = mInfo;
            // The type must be an integer string: "7" gives itemType 7, while a non-numeric value
            // throws.
            itemType = int.Parse((string)mInfo["type"]);
            id = (string)mInfo["id"];
        }

        this.type = type;
        Viewer.IconBg.spriteName = iconbg;
        Viewer.Icon.spriteName = icon;
        Viewer.Name.text = _root.getTextColorByStars(stars) + name;
        Viewer.Nums.text = count;
        // Both overlays are switched off first so a reused cell does not keep a suit effect or tag
        // from its previous content. The switch below turns them back on where needed.
        Viewer.SuitEffect.SetActive(false);
        Viewer.Tag.gameObject.SetActive(false);
        switch (type)
        {
            case 1:
                // Type 1 replaces the iconbg passed in with the fixed props_5 frame.
                Viewer.IconBg.spriteName = "props_5";
                break;
            case 3://道具
                // Writes the shown count into mInfo, the same node stored as iconInfo, so
                // M_PropItemTips.setInfo can read it later. Cases 3 and 4 index mInfo and
                // therefore need it to be non-null.
                mInfo["count"] = count;
                if (itemType == 1 || itemType == 5 || itemType == 14)
                {
                    Viewer.Icon.atlas = Viewer.Atlas[2];
                    if (mInfo["suit_id"].AsInt > 0)
                    {
                        Viewer.SuitEffect.SetActive(true);
                    }
                }
                else if (itemType == 7)
                {
                    Viewer.Icon.atlas = Viewer.Atlas[1];
                    Viewer.Tag.spriteName = StringUtil.getTagNameByHeromark(0);
                    Viewer.Tag.gameObject.SetActive(true);
                }
                else if (itemType == 12)
                {
                    Viewer.Icon.atlas = Viewer.Atlas[3];
                }
                else if (itemType == 13)
                {
                    Viewer.Icon.atlas = Viewer.Atlas[4];
                }
                else if (itemType == 14)
                {
                    Viewer.Icon.atlas = Viewer.Atlas[0];
                }
                else
                {
                    Viewer.Icon.atlas = Viewer.Atlas[0];
                }
                break;
            case 4://英雄
                Viewer.Icon.atlas = Viewer.Atlas[1];
                int heromark = mInfo["heromark"].AsInt;
                if (heromark > 0)
                {
                    Viewer.Tag.spriteName = StringUtil.getTagNameByHeromark(heromark);
                    Viewer.Tag.gameObject.SetActive(true);
                }
                break;
            case 5://宠物
                Viewer.Icon.atlas = Viewer.Atlas[0];
                break;
        }
    }


    ///设置奖励道具信息
    public void setRewardInfo(string reward)
    {
        JSONNode mPropInfo = StringUtil.getRewardInfo(_root, reward);
        // Example: an icon value "a|x,b|y" splits into two parts and triggers the gender split,
        // while a plain "x" gives one part and is left as is.
        int iconPartCount = mPropInfo["icon"].Value.Split(',').Length;
        if (iconPartCount == 2)
        {
            mPropInfo = setFashionDressIcon(mPropInfo);
        }
        // The reward string is pipe-separated with the type first and the id second. For example,
        // "3|1001|5" gives type 3 and id "1001". A string with fewer than two parts throws
        // IndexOutOfRangeException.
        string[] arr = reward.Split('|');
        id = arr[1];
        type = int.Parse(arr[0]);
        setUIInfo(type,
                    mPropInfo["icon"].Value,
                    mPropInfo["iconbg"].Value,
                    mPropInfo["stars"].AsInt,
                    mPropInfo["name"].Value,
                    (string)mPropInfo["count"],
                    mPropInfo["mInfo"]);
    }

    #endregion

    #region private
    //设置时装双图icon
    private JSONNode setFashionDressIcon(JSONNode result)
    {
        // Rewrites result in place and also returns it. icon1 gets the same value as the top-level
        // icon so the tips window can show it.
        int gender = _root.UserInfo["gender"].AsInt;
        string icon = splitFashionJson(result["icon"].Value, gender);
        string name = splitFashionJson(result["name"].Value, gender);
        string intro = splitFashionJson(result["mInfo"]["intro"].Value, gender);
        string icon2 = splitFashionJson(result["mInfo"]["icon2"].Value, gender);
        result["icon"].Value = icon;
        result["name"].Value = name;
        result["mInfo"]["name"].Value = name;
        result["mInfo"]["intro"].Value = intro;
        result["mInfo"]["icon1"].Value = icon;
        result["mInfo"]["icon2"].Value = icon2;
        return result;
    }

    private string splitFashionJson(string oldStr, int gender)
    {
        if (oldStr != null && !string.Empty.Equals(oldStr))
        {
            // gender 0 selects the second comma part and any other value selects the first. For
            // "a|x,b|y", gender 0 yields "y" and gender 1 yields "x". Each part must contain a
            // pipe, or indexing [1] throws.
            gender = gender == 0 ? 1 : 0;
            string genderPart = oldStr.Split(","[0])[gender];
            return genderPart.Split("|"[0])[1];
        }
        // Null or empty input returns null, and setFashionDressIcon assigns that null to the
        // field.
        return null;

    }

    #endregion
}
