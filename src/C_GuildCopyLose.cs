/*
 * Builds the V_GuildCopyLose screen from a model and its prefab, links them, and leaves model
 * initialization to the caller; Destroy runs the model's cleanup before the GameObjects are
 * removed.
 */
using UnityEngine;

public class C_GuildCopyLose : ControlBase
{
    public V_GuildCopyLose Viewer;
    public M_GuildCopyLose Modeler;

    /// <summary>
    /// 打开者在 add_control 之后调用 Modeler.init(json)
    /// </summary>
    public override void Build()
    {
        name = "GuildCopyLose";

        BuildModel(typeof(M_GuildCopyLose));
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildCopyLose)) as M_GuildCopyLose;
        Modeler.Controler = this;

        BuildView("V_GuildCopyLose");
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildCopyLose)) as V_GuildCopyLose;
        Modeler.Viewer = Viewer;
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
