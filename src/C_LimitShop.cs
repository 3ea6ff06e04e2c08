/*
 * Builds the limited shop screen by creating its model and named view, giving the model references
 * to both, and then starting it. Destroy calls the model's Destroy before the base teardown.
 */
using UnityEngine;

public class C_LimitShop : ControlBase
{
    public V_LimitShop Viewer;
    public M_LimitShop Modeler;
	
	public override void Build()
    {
        name = "LimitShop";

        BuildModel(typeof(M_LimitShop));
        Modeler = ModelerGameObj.GetComponent(typeof(M_LimitShop)) as M_LimitShop;
        Modeler.Controler = this;

        BuildView("V_LimitShop");
        Viewer = ViewerGameObj.GetComponent(typeof(V_LimitShop)) as V_LimitShop;
        Modeler.Viewer = Viewer;
        // Called last because the model's init sends the first listing request and expects Viewer
        // to be set.
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
