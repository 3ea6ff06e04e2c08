/// <summary>
/// Controller for the change-equipment screen. Build creates the M_ChangeEquip model, loads the
/// V_ChangeEquip view, gives the model references to this controller and the view, and calls the
/// model's init last. Destroy runs the model's Destroy before the base teardown.
/// </summary>
public class C_ChangeEquip : ControlBase
{
    /// <summary>
    /// 主界面视图
    /// </summary>
    public V_ChangeEquip Viewer;
    /// <summary>
    /// 数据模型
    /// </summary>
    public M_ChangeEquip Modeler;

    public override void Build()
    {
        this.name = "ChangeEquip";

        this.BuildModel(typeof(M_ChangeEquip));
        Modeler = (M_ChangeEquip)this.ModelerGameObj.GetComponent(typeof(M_ChangeEquip));
        Modeler.Controler = this;

        this.BuildView("V_ChangeEquip");
        Viewer = (V_ChangeEquip)this.ViewerGameObj.GetComponent(typeof(V_ChangeEquip));
        Modeler.Viewer = Viewer;
        // init runs only after Viewer is assigned, so the model can reach the view during setup.
        Modeler.init();
    }

    public override void Destroy()
    {
        this.Modeler.Destroy();
        base.Destroy();
    }
    
}
