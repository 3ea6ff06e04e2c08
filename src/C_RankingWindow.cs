/*
 * Creates the model GameObject only and gives it this controller; Destroy falls to the base, which
 * removes just that object.
 */
using UnityEngine;

/// <summary>
/// 排行榜（界面不在本代码里）：只建模型
/// </summary>
public class C_RankingWindow : ControlBase
{
    public M_RankingWindow Modeler;

    public override void Build()
    {
        name = "RankingWindow";

        BuildModel(typeof(M_RankingWindow));
        Modeler = ModelerGameObj.GetComponent(typeof(M_RankingWindow)) as M_RankingWindow;
        Modeler.Controler = this;
    }
}
