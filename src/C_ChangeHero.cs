/// <summary>
/// Controller for the change-hero screen. Build creates the M_ChangeHero model, loads the
/// V_ChangeHero view, links the model back to this controller and to the view, and then calls init.
/// Destroy lets the model clean up before the base teardown.
/// </summary>
public class C_ChangeHero : ControlBase
{
    /// <summary>
    /// 主界面视图
    /// </summary>
    public V_ChangeHero Viewer;
    /// <summary>
    /// 数据模型
    /// </summary>
    public M_ChangeHero Modeler;

    public override void Build()
    {
        this.name = "ChangeHero";

        //子模型
        this.BuildModel(typeof(M_ChangeHero));
        Modeler = (M_ChangeHero)this.ModelerGameObj.GetComponent(typeof(M_ChangeHero));
        Modeler.Controler = this;

        //视图
        this.BuildView("V_ChangeHero");
        Viewer = (V_ChangeHero)this.ViewerGameObj.GetComponent(typeof(V_ChangeHero));
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        this.Modeler.Destroy();
        base.Destroy();
    }
}
