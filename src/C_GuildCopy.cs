/*
 * Builds the guild-copy screen from a model GameObject and the V_GuildCopy prefab, links the model
 * to controller and view, initializes it, and runs the model's cleanup before destroying both
 * objects.
 */
using UnityEngine;

public class C_GuildCopy : ControlBase
{
    public V_GuildCopy Viewer;
    public M_GuildCopy Modeler;

    public override void Build()
    {
        name = "GuildCopy";

        BuildModel(typeof(M_GuildCopy));
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildCopy)) as M_GuildCopy;
        Modeler.Controler = this;

        BuildView("V_GuildCopy");
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildCopy)) as V_GuildCopy;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
