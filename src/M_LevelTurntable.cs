/*
 * Binds the close button so that a click removes the C_LevelTurntable control through the MVC
 * manager; the model holds no other state.
 */
using UnityEngine;

/// <summary>
/// 等级转盘（src/ 中没有这个界面的请求和数据，只有关闭）
/// </summary>
public class M_LevelTurntable : ModelBase
{
    public C_LevelTurntable Controler;
    public V_LevelTurntable Viewer;

    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
    }

    public void Destroy()
    {

    }

    private void on_close_click()
    {
        _root.MVCManagerInc.del_control("C_LevelTurntable");
    }
}
