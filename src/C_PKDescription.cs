/*
 * Creates only the model GameObject and links it back to this controller; with no view built,
 * ViewerGameObj stays null.
 */
using UnityEngine;

/// <summary>
/// 比武说明（界面不在本代码里）：只建模型
/// </summary>
public class C_PKDescription : ControlBase
{
    public M_PKDescription Modeler;

    public override void Build()
    {
        name = "PKDescription";

        BuildModel(typeof(M_PKDescription));
        Modeler = ModelerGameObj.GetComponent(typeof(M_PKDescription)) as M_PKDescription;
        Modeler.Controler = this;
    }
}
