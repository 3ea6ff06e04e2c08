/*
 * Creates only the model GameObject and links it to this controller; there is no view.
 */
using UnityEngine;

/// <summary>
/// 商城（界面不在本代码里）：只建模型
/// </summary>
public class C_Shop : ControlBase
{
    public M_Shop Modeler;

    public override void Build()
    {
        name = "Shop";

        BuildModel(typeof(M_Shop));
        Modeler = ModelerGameObj.GetComponent(typeof(M_Shop)) as M_Shop;
        Modeler.Controler = this;
    }
}
