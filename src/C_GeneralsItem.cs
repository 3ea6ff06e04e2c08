/*
 * Wraps one generals list entry whose view already exists: the caller passes that view and a
 * parent, and only the model GameObject is created here, under _parent.
 */
using UnityEngine;

public class C_GeneralsItem : ControlBase
{
    public V_GeneralsItem Viewer;
    public M_GeneralsItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "GeneralsItem";

        GameObject obj = BuildModel(typeof(M_GeneralsItem));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_GeneralsItem)) as M_GeneralsItem;
        Modeler.Controller = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_GeneralsItem)) as V_GeneralsItem;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        // Also destroys the view that was passed in, because it was stored as ViewerGameObj.
        base.Destroy();
    }
}
