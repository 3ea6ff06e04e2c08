/*
 * Cross-server fight page model. The return button switches back to the Activity page, and the
 * current group page and jump mark are stored.
 */
using UnityEngine;

public class M_CrossServerFight : ModelBase
{
    public C_CrossServerFight Controler;
    public V_CrossServerFight Viewer;

    private int currentPage;
    private int jumpMark;

    public void init()
    {
        Viewer.ReturnBtn.onClick.Add(new EventDelegate(this, "on_return_click", new EventData(this, null)));
    }

    private void on_return_click()
    {
        // add_control_json deletes every controller not listed in that page's configuration.
        _root.MVCManagerInc.add_control_json(_root.MVCConfig["Activity"]);
    }

    /// <summary>
    /// 看完战斗回来时定位到进入时的那一页（第几组）
    /// </summary>
    public void setCurrentPage(int page)
    {
        currentPage = page;
    }

    /// <summary>
    /// 对战类型标记（jumpType），用于再跳转
    /// </summary>
    public void setMark(int mark)
    {
        jumpMark = mark;
    }
}
