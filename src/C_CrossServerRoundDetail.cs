/*
 * Builds the cross-server round detail page from a model and a V_CrossServerRoundDetail view. The
 * model's Destroy runs before the base teardown.
 */
using UnityEngine;

public class C_CrossServerRoundDetail : ControlBase
{
    public V_CrossServerRoundDetail Viewer;
    public M_CrossServerRoundDetail Modeler;

    public override void Build()
    {
        name = "CrossServerRoundDetail";

        BuildModel(typeof(M_CrossServerRoundDetail));
        Modeler = ModelerGameObj.GetComponent(typeof(M_CrossServerRoundDetail)) as M_CrossServerRoundDetail;
        Modeler.Controler = this;

        BuildView("V_CrossServerRoundDetail");
        Viewer = ViewerGameObj.GetComponent(typeof(V_CrossServerRoundDetail)) as V_CrossServerRoundDetail;
        Modeler.Viewer = Viewer;
        // init runs only once Controler and Viewer are both in place.
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
