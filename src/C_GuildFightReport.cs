/*
 * Builds the fight-report view under a given transform and passes the JSON and the show-report
 * flag to the model's init; Destroy runs model cleanup before the base removes both objects.
 */
using UnityEngine;
using SimpleJSON;

public class C_GuildFightReport : ControlBase
{
    public V_GuildFightReport Viewer;
    public M_GuildFightReport Modeler;

    /// <summary>
    /// 战报界面，视图挂在 _parent（胜利/失败界面）下
    /// </summary>
    public void Build(Transform _parent, JSONNode _json, bool _isShowReport)
    {
        name = "GuildFightReport";

        BuildModel(typeof(M_GuildFightReport));
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildFightReport)) as M_GuildFightReport;
        Modeler.Controler = this;

        BuildView("V_GuildFightReport");
        // Moved off the NGUI root that BuildView chose; local position and scale are reset because
        // reparenting keeps the world transform.
        ViewerGameObj.transform.parent = _parent;
        ViewerGameObj.transform.localPosition = Vector3.zero;
        ViewerGameObj.transform.localScale = Vector3.one;
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildFightReport)) as V_GuildFightReport;
        Modeler.Viewer = Viewer;
        Modeler.init(_json, _isShowReport);
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
