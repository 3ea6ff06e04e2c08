/*
 * Wraps a move entry whose view is passed in: the model GameObject is created under _parent,
 * linked to this controller and to the adopted view, then initialized.
 */
using UnityEngine;

public class C_MoveItem : ControlBase
{
    public V_MoveItem Viewer;
    public M_MoveItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "MoveItem";

        GameObject obj = BuildModel(typeof(M_MoveItem));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_MoveItem)) as M_MoveItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_MoveItem)) as V_MoveItem;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }
}
