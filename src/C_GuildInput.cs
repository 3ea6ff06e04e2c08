/*
 * Builds the V_GuildInput dialog from a model and its prefab, linked and initialized, with model
 * cleanup on Destroy.
 */
using UnityEngine;

public class C_GuildInput : ControlBase
{
    public V_GuildInput Viewer;
    public M_GuildInput Modeler;

    public override void Build()
    {
        // BuildModel names the model GameObject after this value, so it is called C_GuildInput.
        name = "C_GuildInput";

        BuildModel(typeof(M_GuildInput));
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildInput)) as M_GuildInput;
        Modeler.Controler = this;

        BuildView("V_GuildInput");
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildInput)) as V_GuildInput;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
