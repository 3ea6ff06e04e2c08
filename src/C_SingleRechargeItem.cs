/*
 * Controller for one single-recharge row. M_SingleRecharge clones the row prefab and passes it in
 * as the view. Build creates the row model under _parent, links it to that view and runs init,
 * which binds the reward button.
 */
using UnityEngine;

public class C_SingleRechargeItem : ControlBase
{
    /// <summary>
    /// 主界面视图
    /// </summary>
    public V_SingleRechargeItem Viewer;
    /// <summary>
    /// 数据模型
    /// </summary>
    public M_SingleRechargeItem Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        this.name = "SingleRechargeItem";

        GameObject obj = this.BuildModel(typeof(M_SingleRechargeItem));
        obj.transform.parent = _parent;
        this.Modeler = (M_SingleRechargeItem)this.ModelerGameObj.GetComponent(typeof(M_SingleRechargeItem));
        this.Modeler.Controler = this;

        // The view is not loaded here, so the passed GameObject must carry a V_SingleRechargeItem
        // component.
        this.ViewerGameObj = _viewer;
        this.Viewer = (V_SingleRechargeItem)this.ViewerGameObj.GetComponent(typeof(V_SingleRechargeItem));
        this.Modeler.Viewer = this.Viewer;
        this.Modeler.init();
    }

    public override void Destroy()
    {
        this.Modeler.Destroy();
        base.Destroy();
    }
}
