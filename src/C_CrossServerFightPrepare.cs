/*
 * Builds the cross-server fight preparation page from a model and a view. The model's Destroy runs
 * before the base teardown.
 */
using UnityEngine;

public class C_CrossServerFightPrepare : ControlBase
{
    public V_CrossServerFightPrepare Viewer;
    public M_CrossServerFightPrepare Modeler;

    public override void Build()
    {
        name = "CrossServerFightPrepare";

        BuildModel(typeof(M_CrossServerFightPrepare));
        Modeler = ModelerGameObj.GetComponent(typeof(M_CrossServerFightPrepare)) as M_CrossServerFightPrepare;
        Modeler.Controler = this;

        BuildView("V_CrossServerFightPrepare");
        Viewer = ViewerGameObj.GetComponent(typeof(V_CrossServerFightPrepare)) as V_CrossServerFightPrepare;
        Modeler.Viewer = Viewer;
        // init runs once Controler and Viewer are both assigned.
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
