/*
 * Builds the item tips popup from a model and the V_PropItemTips prefab and initializes the model;
 * with no Destroy override, the base removes both objects without model cleanup.
 */
using UnityEngine;

public class C_PropItemTips : ControlBase
{
    public V_PropItemTips Viewer;
    public M_PropItemTips Modeler;

    public override void Build()
    {
        name = "PropItemTips";

        BuildModel(typeof(M_PropItemTips));
        Modeler = ModelerGameObj.GetComponent(typeof(M_PropItemTips)) as M_PropItemTips;
        Modeler.Controler = this;

        BuildView("V_PropItemTips");
        Viewer = ViewerGameObj.GetComponent(typeof(V_PropItemTips)) as V_PropItemTips;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }
}
