/*
 * Builds the generals screen by pairing a model GameObject with an instantiated V_Generals prefab,
 * and rebuilds the model whenever the screen is shown again.
 */
using UnityEngine;

public class C_Generals : ControlBase
{
    public V_Generals Viewer;
    public M_Generals Modeler;

    public override void Build()
    {
        name = "Generals";

        BuildModel(typeof(M_Generals));
        Modeler = ModelerGameObj.GetComponent(typeof(M_Generals)) as M_Generals;
        Modeler.Controler = this;

        BuildView("V_Generals");
        Viewer = ViewerGameObj.GetComponent(typeof(V_Generals)) as V_Generals;
        Modeler.Viewer = Viewer;
        // Runs last, once Controler and Viewer are both set on the model.
        Modeler.init();
    }

    /// <summary>
    /// 再显示时（进阶界面返回）按当前的武将重建列表
    /// </summary>
    public override void show()
    {
        base.show();
        Modeler.init();
    }
}
