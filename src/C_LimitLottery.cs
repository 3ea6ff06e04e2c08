/*
 * Builds the lottery screen by creating its model and view and linking the model to both. It then
 * starts the model, and Destroy lets the model unregister its server listener before the base
 * teardown runs.
 */
using UnityEngine;

public class C_LimitLottery : ControlBase
{
    public V_LimitLottery Viewer;
    public M_LimitLottery Modeler;
	
	public override void Build()
    {
        name = "LimitLottery";

        BuildModel(typeof(M_LimitLottery));
        Modeler = ModelerGameObj.GetComponent(typeof(M_LimitLottery)) as M_LimitLottery;
        Modeler.Controler = this;

        BuildView("V_LimitLottery");
        Viewer = ViewerGameObj.GetComponent(typeof(V_LimitLottery)) as V_LimitLottery;
        Modeler.Viewer = Viewer;
        // The model's init wires handlers onto Viewer buttons, so Viewer must be assigned before
        // this call.
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
