using UnityEngine;

public class M_CrossServerFightOver : ModelBase
{
    public C_CrossServerFightOver Controler;
    public V_CrossServerFightOver Viewer;

    public void init()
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
