/*
 * Builds only an M_Battle model named Battle, whose Controler points back to this controller.
 */
using UnityEngine;

/// <summary>
/// 战斗（战斗场景不在本代码里）：只建模型
/// </summary>
public class C_Battle : ControlBase
{
    public M_Battle Modeler;

    public override void Build()
    {
        name = "Battle";

        BuildModel(typeof(M_Battle));
        Modeler = ModelerGameObj.GetComponent(typeof(M_Battle)) as M_Battle;
        Modeler.Controler = this;
    }
}
