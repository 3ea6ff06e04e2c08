/*
 * Builds the player info screen from a model and the V_PeopleInfo prefab, initializes it after
 * linking, and runs init again each time the screen is reshown.
 */
using UnityEngine;

public class C_PeopleInfo : ControlBase
{
    public V_PeopleInfo Viewer;
    public M_PeopleInfo Modeler;

    public override void Build()
    {
        name = "PeopleInfo";

        BuildModel(typeof(M_PeopleInfo));
        Modeler = ModelerGameObj.GetComponent(typeof(M_PeopleInfo)) as M_PeopleInfo;
        Modeler.Controler = this;

        BuildView("V_PeopleInfo");
        Viewer = ViewerGameObj.GetComponent(typeof(V_PeopleInfo)) as V_PeopleInfo;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    /// <summary>
    /// 再显示时（武将界面返回）显示当前的玩家信息
    /// </summary>
    public override void show()
    {
        // Activates the view before init runs again.
        base.show();
        Modeler.init();
    }
}
