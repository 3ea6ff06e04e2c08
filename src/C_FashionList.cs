/*
 * Builds only an M_FashionList model named FashionList and links it back to this controller
 * through Controler.
 */
using UnityEngine;

/// <summary>
/// 时装列表（界面不在本代码里）：只建模型
/// </summary>
public class C_FashionList : ControlBase
{
    public M_FashionList Modeler;

    public override void Build()
    {
        name = "FashionList";

        BuildModel(typeof(M_FashionList));
        Modeler = ModelerGameObj.GetComponent(typeof(M_FashionList)) as M_FashionList;
        Modeler.Controler = this;
    }
}
