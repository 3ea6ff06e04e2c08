/*
 * Wraps one sign-in entry: the model GameObject goes under _parent, the view comes from the
 * caller, both are linked and the model initialized.
 */
using UnityEngine;

public class C_SignInItem : ControlBase
{
    public V_SignInItem Viewer;
    public M_SignInItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "SignInItem";

        GameObject obj = BuildModel(typeof(M_SignInItem));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_SignInItem)) as M_SignInItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_SignInItem)) as V_SignInItem;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        // Model cleanup runs before the base destroys the model and the adopted view.
        Modeler.Destroy();
        base.Destroy();
    }
}
