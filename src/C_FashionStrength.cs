/*
 * Builds only an M_FashionStrength model named FashionStrength, whose Controler points back to
 * this controller.
 */
using UnityEngine;

/// <summary>
/// 时装强化（界面不在本代码里）：只建模型
/// </summary>
public class C_FashionStrength : ControlBase
{
    public M_FashionStrength Modeler;

    public override void Build()
    {
        name = "FashionStrength";

        BuildModel(typeof(M_FashionStrength));
        Modeler = ModelerGameObj.GetComponent(typeof(M_FashionStrength)) as M_FashionStrength;
        Modeler.Controler = this;
    }
}
