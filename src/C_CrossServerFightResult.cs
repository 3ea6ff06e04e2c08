/*
 * Builds the cross-server fight result page as a model and a view. Teardown runs the model's
 * Destroy before the base one.
 */
using UnityEngine;

public class C_CrossServerFightResult : ControlBase
{
    public V_CrossServerFightResult Viewer;
    public M_CrossServerFightResult Modeler;

    public override void Build()
    {
        name = "CrossServerFightResult";

        BuildModel(typeof(M_CrossServerFightResult));
        Modeler = ModelerGameObj.GetComponent(typeof(M_CrossServerFightResult)) as M_CrossServerFightResult;
        Modeler.Controler = this;

        BuildView("V_CrossServerFightResult");
        Viewer = ViewerGameObj.GetComponent(typeof(V_CrossServerFightResult)) as V_CrossServerFightResult;
        Modeler.Viewer = Viewer;
        // init is called once the model holds both Controler and Viewer.
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
