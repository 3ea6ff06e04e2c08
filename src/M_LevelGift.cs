/*
 * Binds the close button so that a click removes the C_LevelGift control through the MVC manager;
 * the model holds no other state.
 */
using UnityEngine;

/// <summary>
/// 等级礼包（src/ 中没有这个界面的请求和数据，只有关闭）
/// </summary>
public class M_LevelGift : ModelBase
{
    public C_LevelGift Controler;
    public V_LevelGift Viewer;

    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
    }

    public void Destroy()
    {

    }

    private void on_close_click()
    {
        _root.MVCManagerInc.del_control("C_LevelGift");
    }
}
