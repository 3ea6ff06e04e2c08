/*
 * Builds the cross-server fight page as a model plus a V_CrossServerFight view. It has no Destroy
 * override, so teardown is left to the base class.
 */
using UnityEngine;

public class C_CrossServerFight : ControlBase
{
    public V_CrossServerFight Viewer;
    public M_CrossServerFight Modeler;

    /// <summary>
    /// 模型物体名 "CrossServerFight"：切到这一页后调用者 GameObject.Find("CrossServerFight")
    /// </summary>
    public override void Build()
    {
        name = "CrossServerFight";

        BuildModel(typeof(M_CrossServerFight));
        Modeler = ModelerGameObj.GetComponent(typeof(M_CrossServerFight)) as M_CrossServerFight;
        Modeler.Controler = this;

        BuildView("V_CrossServerFight");
        Viewer = ViewerGameObj.GetComponent(typeof(V_CrossServerFight)) as V_CrossServerFight;
        Modeler.Viewer = Viewer;
        // init runs only after the model has both Controler and Viewer.
        Modeler.init();
    }
}
