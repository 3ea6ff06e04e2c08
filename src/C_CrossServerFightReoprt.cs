/*
 * Builds the cross-server fight report page from an M_CrossServerFightReoprt model and its view.
 * The model's Destroy runs before the base teardown.
 */
using UnityEngine;

public class C_CrossServerFightReoprt : ControlBase
{
    public V_CrossServerFightReoprt Viewer;
    public M_CrossServerFightReoprt Modeler;

    public override void Build()
    {
        name = "CrossServerFightReoprt";

        BuildModel(typeof(M_CrossServerFightReoprt));
        Modeler = ModelerGameObj.GetComponent(typeof(M_CrossServerFightReoprt)) as M_CrossServerFightReoprt;
        Modeler.Controler = this;

        BuildView("V_CrossServerFightReoprt");
        Viewer = ViewerGameObj.GetComponent(typeof(V_CrossServerFightReoprt)) as V_CrossServerFightReoprt;
        Modeler.Viewer = Viewer;
        // init runs only after Controler and Viewer are both set.
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
