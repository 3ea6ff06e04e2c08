/*
 * Wraps one PK reward entry whose view the caller instantiated: a model GameObject is created
 * under _parent, linked to this controller and the view, and initialized.
 */
using UnityEngine;

public class C_PKRewardsItem : ControlBase
{
    public V_PKRewardsItem Viewer;
    public M_PKRewardsItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "PKRewardsItem";

        GameObject obj = BuildModel(typeof(M_PKRewardsItem));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_PKRewardsItem)) as M_PKRewardsItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_PKRewardsItem)) as V_PKRewardsItem;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        // The base cleanup also destroys the adopted view.
        Modeler.Destroy();
        base.Destroy();
    }
}
