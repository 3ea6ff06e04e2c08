/*
 * Builds the guild-copy fight view under a given transform and passes the JSON straight to the
 * model's init.
 */
using UnityEngine;
using SimpleJSON;

public class C_GuildCopyFight : ControlBase
{
    public V_GuildCopyFight Viewer;
    public M_GuildCopyFight Modeler;

    /// <summary>
    /// 帮派副本战斗，视图挂在 _parent（队伍界面）下；_json 是 43-15 的回包
    /// </summary>
    public void Build(Transform _parent, JSONNode _json)
    {
        name = "GuildCopyFight";

        BuildModel(typeof(M_GuildCopyFight));
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildCopyFight)) as M_GuildCopyFight;
        Modeler.Controler = this;

        BuildView("V_GuildCopyFight");
        // BuildView first parents the prefab under the NGUI root, and reparenting keeps its world
        // transform, so local position and scale are reset to sit at the new parent's origin.
        ViewerGameObj.transform.parent = _parent;
        ViewerGameObj.transform.localPosition = Vector3.zero;
        ViewerGameObj.transform.localScale = Vector3.one;
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildCopyFight)) as V_GuildCopyFight;
        Modeler.Viewer = Viewer;
        Modeler.init(_json);
    }
}
