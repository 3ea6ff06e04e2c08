/*
 * Builds the PK preparation screen from a model GameObject and the V_PKPrepare prefab, cross-links
 * them, initializes the model, and on Destroy lets the model clean up first.
 */
using UnityEngine;

public class C_PKPrepare : ControlBase
{
    public V_PKPrepare Viewer;
    public M_PKPrepare Modeler;

    public override void Build()
    {
        name = "PKPrepare";

        BuildModel(typeof(M_PKPrepare));
        Modeler = ModelerGameObj.GetComponent(typeof(M_PKPrepare)) as M_PKPrepare;
        Modeler.Controler = this;

        BuildView("V_PKPrepare");
        Viewer = ViewerGameObj.GetComponent(typeof(V_PKPrepare)) as V_PKPrepare;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
