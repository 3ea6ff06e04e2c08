/*
 * Builds the V_GuildCopyWin screen from a model and its prefab and links them without initializing
 * the model; on Destroy the model's cleanup runs before both GameObjects are removed.
 */
using UnityEngine;

public class C_GuildCopyWin : ControlBase
{
    public V_GuildCopyWin Viewer;
    public M_GuildCopyWin Modeler;

    /// <summary>
    /// 打开者在 add_control 之后调用 Modeler.init(json)
    /// </summary>
    public override void Build()
    {
        name = "GuildCopyWin";

        BuildModel(typeof(M_GuildCopyWin));
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildCopyWin)) as M_GuildCopyWin;
        Modeler.Controler = this;

        BuildView("V_GuildCopyWin");
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildCopyWin)) as V_GuildCopyWin;
        Modeler.Viewer = Viewer;
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
