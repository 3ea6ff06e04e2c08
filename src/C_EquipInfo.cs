/*
 * Builds only an M_EquipInfo model named EquipInfo, whose Controler points back to this
 * controller.
 */
using UnityEngine;

/// <summary>
/// 装备详情（界面不在本代码里）：只建模型；套装用 C_SuitEquipInfo，登记的 key 同为 "C_EquipInfo"
/// </summary>
public class C_EquipInfo : ControlBase
{
    public M_EquipInfo Modeler;

    public override void Build()
    {
        name = "EquipInfo";

        BuildModel(typeof(M_EquipInfo));
        Modeler = ModelerGameObj.GetComponent(typeof(M_EquipInfo)) as M_EquipInfo;
        Modeler.Controler = this;
    }
}
