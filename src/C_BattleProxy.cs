/*
 * Builds only an M_BattleProxy model and links it back through Controler. The name is set before
 * BuildModel runs.
 */
using UnityEngine;

/// <summary>
/// 战斗代理（战斗场景不在本代码里）：只建模型，模型物体名 "BattleProxy"（结算界面 GameObject.Find("BattleProxy")）
/// </summary>
public class C_BattleProxy : ControlBase
{
    public M_BattleProxy Modeler;

    public override void Build()
    {
        name = "BattleProxy";

        BuildModel(typeof(M_BattleProxy));
        Modeler = ModelerGameObj.GetComponent(typeof(M_BattleProxy)) as M_BattleProxy;
        Modeler.Controler = this;
    }
}
