/*
 * Controller for the hero-strength screen. Build creates the M_HeroStrength model, loads
 * V_HeroStrength, gives the model references to this controller and the view, and then calls init.
 * Destroy runs the model's Destroy before the base cleanup.
 */
using UnityEngine;

public class C_HeroStrength : ControlBase
{
   /// <summary>
    /// 主界面视图
    /// </summary>
    public V_HeroStrength Viewer;
    /// <summary>
    /// 数据模型
    /// </summary>
    public M_HeroStrength Modeler;

    public override void Build()
    {
        this.name = "heroStrength";

        //子模型
        this.BuildModel(typeof(M_HeroStrength));
        Modeler = this.ModelerGameObj.GetComponent<M_HeroStrength>();
        Modeler.Controler = this;

        //视图
        this.BuildView("V_HeroStrength");
        Viewer = this.ViewerGameObj.GetComponent<V_HeroStrength>();
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        this.Modeler.Destroy();
        base.Destroy();
    }
}
