/*
 * Builds the cross-server fight description page from a model and a view. Teardown is left to the
 * base class.
 */
using UnityEngine;

public class C_CrossServerFightDescription : ControlBase
{
    public V_CrossServerFightDescription Viewer;
    public M_CrossServerFightDescription Modeler;

    public override void Build()
    {
        name = "CrossServerFightDescription";

        BuildModel(typeof(M_CrossServerFightDescription));
        Modeler = ModelerGameObj.GetComponent(typeof(M_CrossServerFightDescription)) as M_CrossServerFightDescription;
        Modeler.Controler = this;

        BuildView("V_CrossServerFightDescription");
        Viewer = ViewerGameObj.GetComponent(typeof(V_CrossServerFightDescription)) as V_CrossServerFightDescription;
        Modeler.Viewer = Viewer;
        // init follows the wiring of Controler and Viewer, so both are set when it runs.
        Modeler.init();
    }
}
