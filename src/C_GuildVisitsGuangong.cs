/*
 * Builds the Guangong visit screen: a model GameObject and the V_GuildVisitsGuangong prefab are
 * created, linked both ways and initialized, and Destroy lets the model clean up before both
 * objects are removed.
 */
using UnityEngine;

public class C_GuildVisitsGuangong : ControlBase
{
    public V_GuildVisitsGuangong Viewer;
    public M_GuildVisitsGuangong Modeler;

    public override void Build()
    {
        name = "GuildVisitsGuangong";

        BuildModel(typeof(M_GuildVisitsGuangong));
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildVisitsGuangong)) as M_GuildVisitsGuangong;
        Modeler.Controler = this;

        BuildView("V_GuildVisitsGuangong");
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildVisitsGuangong)) as V_GuildVisitsGuangong;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
