/*
 * Creates the model and the V_PKRewards prefab, links controller, model and view, initializes the
 * model last, and calls the model's Destroy before the base removes both GameObjects.
 */
using UnityEngine;

public class C_PKRewards : ControlBase
{
    public V_PKRewards Viewer;
    public M_PKRewards Modeler;

    public override void Build()
    {
        name = "PKRewards";

        BuildModel(typeof(M_PKRewards));
        Modeler = ModelerGameObj.GetComponent(typeof(M_PKRewards)) as M_PKRewards;
        Modeler.Controler = this;

        BuildView("V_PKRewards");
        Viewer = ViewerGameObj.GetComponent(typeof(V_PKRewards)) as V_PKRewards;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
