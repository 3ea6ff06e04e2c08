/*
 * Pairs a model GameObject under _parent with a caller-supplied guild-fight entry view and links
 * them without calling the model's init; Destroy runs model cleanup, then removes the model and
 * the adopted view.
 */
using UnityEngine;

public class C_GuildFightItem : ControlBase
{
    public V_GuildFightItem Viewer;
    public M_GuildFightItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "GuildFightItem";

        GameObject obj = BuildModel(typeof(M_GuildFightItem));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildFightItem)) as M_GuildFightItem;
        Modeler.Controller = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildFightItem)) as V_GuildFightItem;
        Modeler.Viewer = Viewer;
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
