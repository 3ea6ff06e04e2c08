/*
 * Builds the cross-server fight reward page from a model and a V_CrossServerFightReward view. The
 * model's Destroy runs ahead of the base teardown.
 */
using UnityEngine;

public class C_CrossServerFightReward : ControlBase
{
    public V_CrossServerFightReward Viewer;
    public M_CrossServerFightReward Modeler;

    public override void Build()
    {
        name = "CrossServerFightReward";

        BuildModel(typeof(M_CrossServerFightReward));
        Modeler = ModelerGameObj.GetComponent(typeof(M_CrossServerFightReward)) as M_CrossServerFightReward;
        Modeler.Controler = this;

        BuildView("V_CrossServerFightReward");
        Viewer = ViewerGameObj.GetComponent(typeof(V_CrossServerFightReward)) as V_CrossServerFightReward;
        Modeler.Viewer = Viewer;
        // init runs last, after both links are assigned.
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
