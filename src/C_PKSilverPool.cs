/*
 * Only a model GameObject is built and linked to this controller; ViewerGameObj is never set, so
 * show and hide do nothing.
 */
using UnityEngine;

/// <summary>
/// 比武银票奖池（界面不在本代码里）：只建模型
/// </summary>
public class C_PKSilverPool : ControlBase
{
    public M_PKSilverPool Modeler;

    public override void Build()
    {
        name = "PKSilverPool";

        BuildModel(typeof(M_PKSilverPool));
        Modeler = ModelerGameObj.GetComponent(typeof(M_PKSilverPool)) as M_PKSilverPool;
        Modeler.Controler = this;
    }
}
