/*
 * Builds the guild main screen from a model and the V_GuildMain prefab, initializes it once, and
 * on each later show refreshes the team info from _root.GuildInfo instead of re-running init.
 */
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

    /// <summary>
    /// 子界面返回时再显示：显示当前的帮派信息（如参拜后的个人贡献）
    /// </summary>
    public override void show()
    {
        base.show();
        Modeler.refreshteaminfo(_root.GuildInfo["teaminfo"]);
    }
}
