using UnityEngine;

public class C_GuildMain : ControlBase
{
    public V_GuildMain Viewer;
    public M_GuildMain Modeler;

    public override void Build()
    {
        name = "GuildMain";

        BuildModel(typeof(M_GuildMain));
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildMain)) as M_GuildMain;
        Modeler.Controler = this;

        BuildView("V_GuildMain");
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildMain)) as V_GuildMain;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }
}
