/*
 * Builds the camp fight result screen as an M_CampFightResult model plus a V_CampFightResult view.
 * The model's Destroy runs before the base teardown.
 */
using UnityEngine;

public class C_CampFightResult : ControlBase
{
    public V_CampFightResult Viewer;
    public M_CampFightResult Modeler;

    public override void Build()
    {
        name = "CampFightResult";

        BuildModel(typeof(M_CampFightResult));
        Modeler = ModelerGameObj.GetComponent(typeof(M_CampFightResult)) as M_CampFightResult;
        Modeler.Controler = this;

        BuildView("V_CampFightResult");
        Viewer = ViewerGameObj.GetComponent(typeof(V_CampFightResult)) as V_CampFightResult;
        Modeler.Viewer = Viewer;
        // init is called once both the Controler and Viewer links are in place.
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
