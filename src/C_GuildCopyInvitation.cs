/*
 * Pairs a model GameObject, placed under _parent, with an invitation or hire view passed in by the
 * caller, then links and initializes the model; destroying uses the base, which removes both
 * objects.
 */
using UnityEngine;

/// <summary>
/// 邀请 / 雇佣列表：视图由队伍界面实例化（InvitationItem 或 HireItem）后交来
/// </summary>
public class C_GuildCopyInvitation : ControlBase
{
    public V_GuildCopyInvitation Viewer;
    public M_GuildCopyInvitation Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "GuildCopyInvitation";

        GameObject obj_model = BuildModel(typeof(M_GuildCopyInvitation));
        obj_model.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildCopyInvitation)) as M_GuildCopyInvitation;
        Modeler.Controler = this;
        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildCopyInvitation)) as V_GuildCopyInvitation;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }
}
