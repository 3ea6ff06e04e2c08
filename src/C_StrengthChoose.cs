/// <summary>
/// Controller for the strength-choose screen. Build creates M_StrengthChoose, loads the
/// V_StrengthChoose view, links both to the model and calls init last. Destroy clears the model
/// before the base teardown.
/// </summary>
public class C_StrengthChoose : ControlBase
{
	 /// <summary>
    /// 数据模型
    /// </summary>
    public M_StrengthChoose Modeler;

    /// <summary>
    /// 主界面视图
    /// </summary>
    public V_StrengthChoose Viewer;

    public override void Build()
    {
        this.name = "strengthChoose";

        this.BuildModel(typeof(M_StrengthChoose));
        Modeler = this.ModelerGameObj.GetComponent<M_StrengthChoose>();
        Modeler.Controler = this;

        this.BuildView("V_StrengthChoose");
        Viewer = this.ViewerGameObj.GetComponent<V_StrengthChoose>();
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        this.Modeler.Destroy();
        base.Destroy();
    }
}
