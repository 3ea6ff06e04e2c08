/*
 * Wires one welfare reward entry around a view object the caller supplies, parenting the new model
 * under the given transform. Build never calls the model's init, which needs type, id and count,
 * so the caller must call it afterward.
 */
using UnityEngine;

public class C_VIPWelfareItem : ControlBase
{
    public V_VIPWelfareItem Viewer;
    public M_VIPWelfareItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        this.name = "VIPWelfareItem";

        GameObject model = this.BuildModel(typeof(M_VIPWelfareItem));
        model.transform.parent = _parent;

        this.Modeler = this.ModelerGameObj.GetComponent(typeof(M_VIPWelfareItem)) as M_VIPWelfareItem;
        this.Modeler.Controler = this;

        this.ViewerGameObj = _viewer;
        this.Viewer = this.ViewerGameObj.GetComponent(typeof(V_VIPWelfareItem)) as V_VIPWelfareItem;
        this.Modeler.Viewer = this.Viewer;
    }
}
