/*
 * Builds the cross-server reward page as an M_CrossServerReward model plus its view. Teardown ends
 * the model before the base class.
 */
using UnityEngine;

public class C_CrossServerReward : ControlBase
{
    public V_CrossServerReward Viewer;
    public M_CrossServerReward Modeler;

    public override void Build()
    {
        name = "CrossServerReward";

        BuildModel(typeof(M_CrossServerReward));
        Modeler = ModelerGameObj.GetComponent(typeof(M_CrossServerReward)) as M_CrossServerReward;
        Modeler.Controler = this;

        BuildView("V_CrossServerReward");
        Viewer = ViewerGameObj.GetComponent(typeof(V_CrossServerReward)) as V_CrossServerReward;
        Modeler.Viewer = Viewer;
        // init follows the Controler and Viewer wiring.
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
