/*
 * Builds only an M_Arena model named Arena and links it back to this controller through Controler.
 */
using UnityEngine;

/// <summary>
/// 竞技场（界面不在本代码里）：只建模型
/// </summary>
public class C_Arena : ControlBase
{
    public M_Arena Modeler;

    public override void Build()
    {
        name = "Arena";

        BuildModel(typeof(M_Arena));
        Modeler = ModelerGameObj.GetComponent(typeof(M_Arena)) as M_Arena;
        Modeler.Controler = this;
    }
}
