/*
 * Builds the V_PKReoprt screen: model GameObject plus prefab under the UI root, linked both ways
 * and initialized; Destroy runs the model's cleanup before both objects go.
 */
using UnityEngine;

public class C_PKReoprt : ControlBase
{
    public V_PKReoprt Viewer;
    public M_PKReoprt Modeler;

    public override void Build()
    {
        name = "PKReoprt";

        BuildModel(typeof(M_PKReoprt));
        Modeler = ModelerGameObj.GetComponent(typeof(M_PKReoprt)) as M_PKReoprt;
        Modeler.Controler = this;

        BuildView("V_PKReoprt");
        Viewer = ViewerGameObj.GetComponent(typeof(V_PKReoprt)) as V_PKReoprt;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
