/**信息界面unity层代码mvc的C**/
public class C_HeroInfo : ControlBase
{
	/// <summary>
    /// 主界面视图
    /// </summary>
    public V_HeroInfo Viewer;
    /// <summary>
    /// 数据模型
    /// </summary>
    public M_HeroInfo Modeler;

    /// <summary>
    /// Builds the model first, reads its M_HeroInfo component and links it back, then loads the
    /// V_HeroInfo view and hands it to the model before init, so init can use both.
    /// </summary>
    public override void Build()
    {
        this.name = "HeroInfo";

        //子模型
        this.BuildModel(typeof(M_HeroInfo));
        Modeler = (M_HeroInfo)this.ModelerGameObj.GetComponent(typeof(M_HeroInfo));
        Modeler.Controler = this;

        //视图
        this.BuildView("V_HeroInfo");
        Viewer = (V_HeroInfo)this.ViewerGameObj.GetComponent(typeof(V_HeroInfo));
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    /// <summary>
    /// The model's own cleanup runs before the base teardown.
    /// </summary>
    public override void Destroy()
    {
        this.Modeler.Destroy();
        base.Destroy();
    }
}
