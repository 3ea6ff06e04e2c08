/*
 * Builds the advanced-generals screen: a model GameObject plus a V_GeneralsAdvanced prefab under
 * the UI root, linked both ways and initialized, with the model's own cleanup run on destroy.
 */
using UnityEngine;

public class C_GeneralsAdvanced : ControlBase
{
    public V_GeneralsAdvanced Viewer;
    public M_GeneralsAdvanced Modeler;

    public override void Build()
    {
        name = "GeneralsAdvanced";

        BuildModel(typeof(M_GeneralsAdvanced));
        Modeler = ModelerGameObj.GetComponent(typeof(M_GeneralsAdvanced)) as M_GeneralsAdvanced;
        Modeler.Controller = this;

        BuildView("V_GeneralsAdvanced");
        Viewer = ViewerGameObj.GetComponent(typeof(V_GeneralsAdvanced)) as V_GeneralsAdvanced;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        // Model cleanup runs before the base destroys both GameObjects.
        Modeler.Destroy();
        base.Destroy();
    }
}
