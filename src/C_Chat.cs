/*
 * Builds only an M_Chat model named Chat, whose Controler points back to this controller.
 */
using UnityEngine;

/// <summary>
/// 聊天（界面不在本代码里）：只建模型
/// </summary>
public class C_Chat : ControlBase
{
    public M_Chat Modeler;

    public override void Build()
    {
        name = "Chat";

        BuildModel(typeof(M_Chat));
        Modeler = ModelerGameObj.GetComponent(typeof(M_Chat)) as M_Chat;
        Modeler.Controler = this;
    }
}
