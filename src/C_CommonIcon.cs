/*
 * Wires one shared icon. The model is built and parented under _parent, and the view is the
 * passed-in _viewer object.
 */
using UnityEngine;

public class C_CommonIcon : ControlBase
{
    public V_CommonIcon Viewer;
    public M_CommonIcon Modeler;

    /// <summary>
    /// Overload of Build taking the view and parent; init runs after Viewer is set.
    /// </summary>
    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "CommonIcon";

        GameObject obj = BuildModel(typeof(M_CommonIcon));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_CommonIcon)) as M_CommonIcon;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_CommonIcon)) as V_CommonIcon;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        // The model is torn down before the base class's Destroy.
        Modeler.Destroy();
        base.Destroy();
    }
}
