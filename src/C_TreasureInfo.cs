/*
 * Builds the model GameObject alone, linked to this controller; with no view, base Destroy removes
 * only the model object.
 */
using UnityEngine;

/// <summary>
/// 宝物详情（界面不在本代码里）：只建模型
/// </summary>
public class C_TreasureInfo : ControlBase
{
    public M_TreasureInfo Modeler;

    public override void Build()
    {
        name = "TreasureInfo";

        BuildModel(typeof(M_TreasureInfo));
        Modeler = ModelerGameObj.GetComponent(typeof(M_TreasureInfo)) as M_TreasureInfo;
        Modeler.Controler = this;
    }
}
