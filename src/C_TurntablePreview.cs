/*
 * Assembles the TurntablePreview screen: it builds the model, then the view, links them, and calls
 * init last. This class does not override Destroy, so the model's own Destroy is not called from
 * here.
 */
using UnityEngine;
public class C_TurntablePreview : ControlBase
{
    public V_TurntablePreview Viewer;
    public M_TurntablePreview Modeler;

    public override void Build()
    {
        name = "TurntablePreview";
        BuildModel(typeof(M_TurntablePreview));
        Modeler = ModelerGameObj.GetComponent(typeof(M_TurntablePreview)) as M_TurntablePreview;
        Modeler.Controler = this;

        BuildView("V_TurntablePreview");
        Viewer = ViewerGameObj.GetComponent(typeof(V_TurntablePreview)) as V_TurntablePreview;
        Modeler.Viewer = Viewer;

        Modeler.init();
    }

}
