/*
 * Finals results page that reuses the cross-server fight page and adds a top bar with strength,
 * copper and gold.
 */
using UnityEngine;

/// <summary>
/// 赛况公布（决赛）页：也是一个竞猜页 M_CrossServerFight（结算、押宝界面按 M_CrossServerFight 找它），另有顶栏
/// </summary>
public class M_CrossServerFightOver : M_CrossServerFight
{
    public new C_CrossServerFightOver Controler;
    public new V_CrossServerFightOver Viewer;

    /// <summary>
    /// This init hides the base one, so a call through an M_CrossServerFight reference runs the
    /// base init instead.
    /// </summary>
    public new void init()
    {
        Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_return_click", new EventData(this, null)));
        setTop();
    }

    private void on_return_click()
    {
        _root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);
    }

    /// <summary>
    /// 顶栏：战力、铜币、元宝（领奖、押宝界面关闭时刷新）
    /// </summary>
    public void setTop()
    {
        Viewer.Strength.text = _root.UserInfo["strength"];
        Viewer.Copper.text = _root.UserInfo["copper"];
        Viewer.Gold.text = _root.UserInfo["gold"];
    }
}
