/*
 * Builds just the model GameObject, named PetDetailInfo, and links it back to this controller; no
 * view is created or stored.
 */
using UnityEngine;

/// <summary>
/// 神器（宠物）详情（界面不在本代码里）：只建模型
/// </summary>
public class C_PetDetailInfo : ControlBase
{
    public M_PetDetailInfo Modeler;

    public override void Build()
    {
        name = "PetDetailInfo";

        BuildModel(typeof(M_PetDetailInfo));
        Modeler = ModelerGameObj.GetComponent(typeof(M_PetDetailInfo)) as M_PetDetailInfo;
        Modeler.Controler = this;
    }
}
