/*
 * Wraps a copy-point view supplied by the caller: a model GameObject is created under _parent,
 * linked to this controller and the view, and initialized.
 */
using UnityEngine;

public class C_GuildCopyPoint : ControlBase
{
    public V_GuildCopyPoint Viewer;
    public M_GuildCopyPoint Modeler;

    /// <summary>
    /// 登记为 "C_GuildCopyPoint"（大厅，V.CopyPoint）或 "C_GuildCopyPoint_Captain"（队伍，V.CopyPoint_Captain）
    /// </summary>
    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "GuildCopyPoint";

        GameObject obj = BuildModel(typeof(M_GuildCopyPoint));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildCopyPoint)) as M_GuildCopyPoint;
        Modeler.Controler = this;

        // The view is adopted rather than instantiated, so base.Destroy will also destroy it after
        // the model's cleanup.
        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildCopyPoint)) as V_GuildCopyPoint;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
