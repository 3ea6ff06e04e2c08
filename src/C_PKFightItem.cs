/*
 * Holds a model GameObject under _parent and a caller-supplied view, kept only as its Transform;
 * the model is linked to this controller but not initialized here.
 */
using UnityEngine;

/// <summary>
/// 比武战报的一条（条目的视图类不在本代码里）：视图物体由比武战报界面实例化后交来
/// </summary>
public class C_PKFightItem : ControlBase
{
    public Transform Viewer;
    public M_PKFightItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "PKFightItem";

        GameObject obj_model = BuildModel(typeof(M_PKFightItem));
        obj_model.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_PKFightItem)) as M_PKFightItem;
        Modeler.Controler = this;
        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.transform;
    }

    public void setViewActive(bool _active)
    {
        // Toggles the adopted view's GameObject directly, without going through show or hide.
        ViewerGameObj.SetActive(_active);
    }
}
