/*
 * Builds the fashion dress house page from a model and a V_FashionDressHouse view. Teardown ends
 * the model before the base class.
 */
using UnityEngine;

public class C_FashionDressHouse : ControlBase
{
    public V_FashionDressHouse Viewer;
    public M_FashionDressHouse Modeler;

    public override void Build()
    {
        name = "FashionDressHouse";

        BuildModel(typeof(M_FashionDressHouse));
        Modeler = ModelerGameObj.GetComponent(typeof(M_FashionDressHouse)) as M_FashionDressHouse;
        Modeler.Controler = this;

        BuildView("V_FashionDressHouse");
        Viewer = ViewerGameObj.GetComponent(typeof(V_FashionDressHouse)) as V_FashionDressHouse;
        Modeler.Viewer = Viewer;
        // init runs last, once Viewer is assigned to the model.
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
