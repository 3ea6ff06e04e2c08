/*
 * Binds the close button so that a click removes the C_WeekenShop control through the MVC manager;
 * the model holds no other state.
 */
using UnityEngine;

/// <summary>
/// 周末商店（src/ 中没有这个界面的请求和数据，只有关闭）
/// </summary>
public class M_WeekenShop : ModelBase
{
    public C_WeekenShop Controler;
    public V_WeekenShop Viewer;

    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
    }

    private void on_close_click()
    {
        _root.MVCManagerInc.del_control("C_WeekenShop");
    }
}
