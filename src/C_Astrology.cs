/*
 * Builds the astrology screen as a model and view pair. The model is created and linked first, and
 * the V_Astrology view second.
 */
using UnityEngine;

public class C_Astrology : ControlBase
{
    public V_Astrology Viewer;
    public M_Astrology Modeler;

    public override void Build()
    {
        name = "Astrology";

        BuildModel(typeof(M_Astrology));
        Modeler = ModelerGameObj.GetComponent(typeof(M_Astrology)) as M_Astrology;
        Modeler.Controler = this;

        BuildView("V_Astrology");
        Viewer = ViewerGameObj.GetComponent(typeof(V_Astrology)) as V_Astrology;
        Modeler.Viewer = Viewer;
        // init runs last, once Viewer is assigned.
        Modeler.init();
    }

    public override void Destroy()
    {
        // The model's own teardown runs before the base class's.
        Modeler.Destroy();
        base.Destroy();
    }
}
