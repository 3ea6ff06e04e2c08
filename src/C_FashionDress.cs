/*
 * Builds the fashion dress page as an M_FashionDress model plus a V_FashionDress view. The model's
 * Destroy runs before the base one.
 */
using UnityEngine;

public class C_FashionDress : ControlBase
{
    public V_FashionDress Viewer;
    public M_FashionDress Modeler;

    public override void Build()
    {
        name = "FashionDress";

        BuildModel(typeof(M_FashionDress));
        Modeler = ModelerGameObj.GetComponent(typeof(M_FashionDress)) as M_FashionDress;
        Modeler.Controler = this;

        BuildView("V_FashionDress");
        Viewer = ViewerGameObj.GetComponent(typeof(V_FashionDress)) as V_FashionDress;
        Modeler.Viewer = Viewer;
        // init comes after both the Controler and Viewer links.
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
