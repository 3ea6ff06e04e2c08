/*
 * Builds the guild-creation screen: a model GameObject and the V_GuildCreate prefab are created,
 * cross-linked and initialized, and Destroy calls the model's cleanup before removing both.
 */
using UnityEngine;

public class C_GuildCreate : ControlBase
{
    public V_GuildCreate Viewer;
    public M_GuildCreate Modeler;

    public override void Build()
    {
        name = "GuildCreate";

        BuildModel(typeof(M_GuildCreate));
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildCreate)) as M_GuildCreate;
        Modeler.Controler = this;

        BuildView("V_GuildCreate");
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildCreate)) as V_GuildCreate;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
