/*
 * Builds the main menu controller as an M_GameMenu model alone, linked back through Controler.
 */
using UnityEngine;

/// <summary>
/// 主菜单（界面不在本代码里）：只建模型
/// </summary>
public class C_GameMenu : ControlBase
{
    public M_GameMenu Modeler;

    public override void Build()
    {
        name = "GameMenu";

        BuildModel(typeof(M_GameMenu));
        Modeler = ModelerGameObj.GetComponent(typeof(M_GameMenu)) as M_GameMenu;
        Modeler.Controler = this;
    }
}
