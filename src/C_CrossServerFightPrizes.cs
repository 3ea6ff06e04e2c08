/*
 * Builds the cross-server prize page as a model plus a V_CrossServerFightPrizes view. Its Destroy
 * calls the model's teardown before the base one.
 */
using UnityEngine;

public class C_CrossServerFightPrizes : ControlBase
{
    public V_CrossServerFightPrizes Viewer;
    public M_CrossServerFightPrizes Modeler;

    public override void Build()
    {
        name = "CrossServerFightPrizes";

        BuildModel(typeof(M_CrossServerFightPrizes));
        Modeler = ModelerGameObj.GetComponent(typeof(M_CrossServerFightPrizes)) as M_CrossServerFightPrizes;
        Modeler.Controler = this;

        BuildView("V_CrossServerFightPrizes");
        Viewer = ViewerGameObj.GetComponent(typeof(V_CrossServerFightPrizes)) as V_CrossServerFightPrizes;
        Modeler.Viewer = Viewer;
        // init comes after both links are made.
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
