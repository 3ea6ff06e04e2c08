/*
 * Binds the close button so that a click removes the C_TurntablePreview control through the MVC
 * manager; the model holds no other state.
 */
using UnityEngine;

/// <summary>
/// 转盘预览（src/ 中没有这个界面的请求和数据，只有关闭）
/// </summary>
public class M_TurntablePreview : ModelBase
{
    public C_TurntablePreview Controler;
    public V_TurntablePreview Viewer;

    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
    }

    private void on_close_click()
    {
        _root.MVCManagerInc.del_control("C_TurntablePreview");
    }
}
