/*
 * Builds the activity controller as a model alone: an M_Activity component whose Controler points
 * back here.
 */
using UnityEngine;

/// <summary>
/// 活动页（界面不在本代码里）：只建模型
/// </summary>
public class C_Activity : ControlBase
{
    public M_Activity Modeler;

    public override void Build()
    {
        name = "Activity";

        BuildModel(typeof(M_Activity));
        Modeler = ModelerGameObj.GetComponent(typeof(M_Activity)) as M_Activity;
        Modeler.Controler = this;
    }
}
