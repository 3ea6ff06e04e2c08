/*
 * Shows one VIP level's description text and its level number as small digit sprites. init and
 * Destroy do nothing.
 */
using UnityEngine;
using SimpleJSON;

public class M_VipLevelDes : ModelBase
{
    public V_VipLevelDes Viewer;
    public C_VipLevelDes Controler;

    public void init()
    {
        
    }

    public void Destroy()
    {

    }

    public void setInfo(JSONNode info, int vipLevel)
    {
        Viewer.LevelDes.text = info["intro"];
        // Levels under 10 use one sprite. From 10 up, a 1 sprite is followed by the level minus
        // 10, so level 12 shows 1 then 2.
        if (vipLevel < 10)
        {
            Viewer.VipLevel.spriteName = StringUtil.getVipSmallSpriteNameByVipLevel(vipLevel);
            Viewer.VipLevel1.gameObject.SetActive(false);
        }
        else
        {
            Viewer.VipLevel.spriteName = StringUtil.getVipSmallSpriteNameByVipLevel(1);
            Viewer.VipLevel1.spriteName = StringUtil.getVipSmallSpriteNameByVipLevel(vipLevel - 10);
            Viewer.VipLevel1.gameObject.SetActive(true);
        }
    }
}
