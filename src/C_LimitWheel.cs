/*
 * Builds the wheel screen by creating its model and view and linking the model to the controller
 * and the viewer. Only then does it call the model's init. Destroy runs the model's Destroy before
 * the base teardown.
 */
using UnityEngine;

public class C_LimitWheel : ControlBase
{
    public V_LimitWheel Viewer;
    public M_LimitWheel Modeler;
	
	public override void Build()
    {
        name = "LimitWheel";

        BuildModel(typeof(M_LimitWheel));
        Modeler = ModelerGameObj.GetComponent(typeof(M_LimitWheel)) as M_LimitWheel;
        Modeler.Controler = this;

        BuildView("V_LimitWheel");
        Viewer = ViewerGameObj.GetComponent(typeof(V_LimitWheel)) as V_LimitWheel;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
