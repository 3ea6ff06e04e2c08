/*
 * Copies the player's name, level, VIP, currencies, stamina values and experience from
 * _root.UserInfo into labels.
 */
using UnityEngine;

public class M_PeopleInfo : ModelBase
{
    public C_PeopleInfo Controler;
    public V_PeopleInfo Viewer;

    /// <summary>
    /// 玩家信息（UserInfo）：名字、等级、VIP、银币、金币、体力、耐力、经验
    /// </summary>
    public void init()
    {
        // Values are read once here. Later UserInfo updates, such as RefreshPurse, only show after
        // init runs again.
        Viewer.Name.text = _root.UserInfo["nickname"];
        Viewer.Level.text = _root.UserInfo["level"];
        Viewer.VipLevel.text = _root.UserInfo["vip"];
        Viewer.Coin.text = _root.UserInfo["copper"];
        Viewer.Gold.text = _root.UserInfo["gold"];
        Viewer.Physical.text = _root.UserInfo["physical"];
        Viewer.Endurance.text = _root.UserInfo["endurance"];
        Viewer.Exp.text = _root.UserInfo["exp"];
    }
}
