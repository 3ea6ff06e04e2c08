/*
 * Wires one selectable icon. Its model is parented under _parent, and it reuses the given _viewer
 * object as its view instead of building one.
 */
using UnityEngine;

public class C_CommonIconSelect : ControlBase
{
    public V_CommonIconSelect Viewer;
    public M_CommonIconSelect Modeler;

    /// <summary>
    /// Overload of Build that needs the caller's view object and parent; init follows once Viewer
    /// is linked.
    /// </summary>
    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "CommonIconSelect";

        GameObject obj = BuildModel(typeof(M_CommonIconSelect));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_CommonIconSelect)) as M_CommonIconSelect;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_CommonIconSelect)) as V_CommonIconSelect;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        // The model's Destroy runs ahead of the base teardown.
        Modeler.Destroy();
        base.Destroy();
    }
}
