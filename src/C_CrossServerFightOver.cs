/*
 * Builds the cross-server fight end page as an M_CrossServerFightOver model and a matching view.
 * Teardown is the base class's alone.
 */
using UnityEngine;

public class C_CrossServerFightOver : ControlBase
{
    public V_CrossServerFightOver Viewer;
    public M_CrossServerFightOver Modeler;

    /// <summary>
    /// 模型物体名 "CrossServerFightOver"：切到这一页后调用者 GameObject.Find("CrossServerFightOver")
    /// </summary>
    public override void Build()
    {
        name = "CrossServerFightOver";

        BuildModel(typeof(M_CrossServerFightOver));
        Modeler = ModelerGameObj.GetComponent(typeof(M_CrossServerFightOver)) as M_CrossServerFightOver;
        Modeler.Controler = this;

        BuildView("V_CrossServerFightOver");
        Viewer = ViewerGameObj.GetComponent(typeof(V_CrossServerFightOver)) as V_CrossServerFightOver;
        Modeler.Viewer = Viewer;
        // init is the last step, after the model holds its Controler and Viewer.
        Modeler.init();
    }
}
