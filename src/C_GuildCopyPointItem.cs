/*
 * Wraps one copy-point entry: the model GameObject is created under _parent, the view handed in by
 * the caller is adopted, both are linked and the model initialized.
 */
using UnityEngine;

public class C_GuildCopyPointItem : ControlBase
{
    public V_GuildCopyPointItem Viewer;
    public M_GuildCopyPointItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "GuildCopyPointItem";

        GameObject obj = BuildModel(typeof(M_GuildCopyPointItem));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildCopyPointItem)) as M_GuildCopyPointItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildCopyPointItem)) as V_GuildCopyPointItem;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        // Model cleanup first; the base then destroys the model object and the adopted view.
        Modeler.Destroy();
        base.Destroy();
    }
}
