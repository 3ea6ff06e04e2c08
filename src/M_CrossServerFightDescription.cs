/*
 * Rules panel whose close button deletes its own controller, registered under
 * C_CrossServerFightDescription, from MVCManager.
 */
using UnityEngine;

public class M_CrossServerFightDescription : ModelBase
{
    public C_CrossServerFightDescription Controler;
    public V_CrossServerFightDescription Viewer;

    public void init()
    {
        Viewer.closeBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this, null)));
    }

    private void on_close_click()
    {
        _root.MVCManagerInc.del_control("C_CrossServerFightDescription");
    }
}
