/*
 * Wires one VIP level description row around a view object the caller supplies, parenting the new
 * model under the given transform, then runs the model's init. The row's text and level sprites
 * are filled later through Modeler.setInfo.
 */
using UnityEngine;

public class C_VipLevelDes : ControlBase
{
    public V_VipLevelDes Viewer;
    public M_VipLevelDes Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        this.name = "VipLevelDes";

        GameObject model = this.BuildModel(typeof(M_VipLevelDes));
        model.transform.parent = _parent;

        this.Modeler = this.ModelerGameObj.GetComponent(typeof(M_VipLevelDes)) as M_VipLevelDes;
        this.Modeler.Controler = this;

        this.ViewerGameObj = _viewer;
        this.Viewer = this.ViewerGameObj.GetComponent(typeof(V_VipLevelDes)) as V_VipLevelDes;
        this.Modeler.Viewer = this.Viewer;

        this.Modeler.init();

    }

    public override void Destroy()
    {
        this.Modeler.Destroy();
        base.Destroy();

    }

}
