/*
 * Wraps one guild-copy list entry: creates the model GameObject under _parent, adopts the view
 * handed in by the caller, cross-links them and initializes the model once both links exist.
 */
using UnityEngine;

public class C_GuildCopyItem : ControlBase
{
    public V_GuildCopyItem Viewer;
    public M_GuildCopyItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "GuildCopyItem";

        GameObject obj_model = BuildModel(typeof(M_GuildCopyItem));
        obj_model.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildCopyItem)) as M_GuildCopyItem;
        Modeler.Controler = this;
        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildCopyItem)) as V_GuildCopyItem;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }
}
