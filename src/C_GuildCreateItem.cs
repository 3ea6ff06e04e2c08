/*
 * Wraps one guild-creation entry whose view is supplied by the caller; the new model GameObject
 * goes under _parent, is linked to controller and view, then initialized, and the base Destroy
 * removes both.
 */
using UnityEngine;

public class C_GuildCreateItem : ControlBase
{
    public V_GuildCreateItem Viewer;
    public M_GuildCreateItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "GuildCreateItem";

        GameObject obj = BuildModel(typeof(M_GuildCreateItem));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildCreateItem)) as M_GuildCreateItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildCreateItem)) as V_GuildCreateItem;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }
}
