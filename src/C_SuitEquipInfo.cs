/*
 * Sets up only the model GameObject and its back-link to this controller; ViewerGameObj stays
 * null, so show and hide skip it.
 */
using UnityEngine;

/// <summary>
/// 套装装备详情（界面不在本代码里）：只建模型
/// </summary>
public class C_SuitEquipInfo : ControlBase
{
    public M_SuitEquipInfo Modeler;

    public override void Build()
    {
        name = "SuitEquipInfo";

        BuildModel(typeof(M_SuitEquipInfo));
        Modeler = ModelerGameObj.GetComponent(typeof(M_SuitEquipInfo)) as M_SuitEquipInfo;
        Modeler.Controler = this;
    }
}
