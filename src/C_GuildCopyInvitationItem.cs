/*
 * Pairs a model GameObject under _parent with a caller-supplied invitation entry view and links
 * controller, model and view; the base Destroy removes the model and that view.
 */
using UnityEngine;

public class C_GuildCopyInvitationItem : ControlBase
{
    public V_GuildCopyInvitationItem Viewer;
    public M_GuildCopyInvitationItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "GuildCopyInvitationItem";

        GameObject obj_model = BuildModel(typeof(M_GuildCopyInvitationItem));
        obj_model.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildCopyInvitationItem)) as M_GuildCopyInvitationItem;
        Modeler.Controler = this;
        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildCopyInvitationItem)) as V_GuildCopyInvitationItem;
        // Build ends without calling init on the model.
        Modeler.Viewer = Viewer;
    }
}
