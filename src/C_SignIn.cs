/*
 * Builds the sign-in screen from a model and the V_SignIn prefab, links and initializes them, and
 * runs model cleanup before the base destroys both GameObjects.
 */
using UnityEngine;

public class C_SignIn : ControlBase
{
    public V_SignIn Viewer;
    public M_SignIn Modeler;

    public override void Build()
    {
        name = "SignIn";

        BuildModel(typeof(M_SignIn));
        Modeler = ModelerGameObj.GetComponent(typeof(M_SignIn)) as M_SignIn;
        Modeler.Controler = this;

        BuildView("V_SignIn");
        Viewer = ViewerGameObj.GetComponent(typeof(V_SignIn)) as V_SignIn;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
