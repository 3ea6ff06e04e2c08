/// <summary>
/// Controller for the single-recharge activity screen. Build creates M_SingleRecharge, loads the
/// V_SingleRecharge view, links both to the model and calls init. Destroy runs the model's Destroy
/// before the base teardown.
/// </summary>
public class C_SingleRecharge : ControlBase
{
    /// <summary>
    /// 主界面视图
    /// </summary>
    public V_SingleRecharge Viewer;
    /// <summary>
    /// 数据模型
    /// </summary>
    public M_SingleRecharge Modeler;

    public override void Build()
    {
        this.name = "SingleRecharge";

        this.BuildModel(typeof(M_SingleRecharge));
        this.Modeler = (M_SingleRecharge)this.ModelerGameObj.GetComponent(typeof(M_SingleRecharge));
        this.Modeler.Controler = this;

        this.BuildView("V_SingleRecharge");
        this.Viewer = (V_SingleRecharge)this.ViewerGameObj.GetComponent(typeof(V_SingleRecharge));
        this.Modeler.Viewer = this.Viewer;
        // init subscribes to the server reply and requests the activity list; that reply builds
        // rows into Viewer, so Viewer must be set first.
        this.Modeler.init();
    }

    public override void Destroy()
    {
        this.Modeler.Destroy();
        base.Destroy();
    }

}
