/*
 * Builds the login-days screen from a model and the V_LoginDays prefab, cross-links and
 * initializes them, and runs the model's cleanup before the base destroys both GameObjects.
 */
using UnityEngine;

public class C_LoginDays : ControlBase
{
    public V_LoginDays Viewer;
    public M_LoginDays Modeler;

    public override void Build()
    {
        name = "LoginDays";

        BuildModel(typeof(M_LoginDays));
        Modeler = ModelerGameObj.GetComponent(typeof(M_LoginDays)) as M_LoginDays;
        Modeler.Controler = this;

        BuildView("V_LoginDays");
        Viewer = ViewerGameObj.GetComponent(typeof(V_LoginDays)) as V_LoginDays;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
