/*
 * Controller for the squad screen, with a second mode for viewing another player's squad. Build
 * creates M_Squad with the V_Squad view. BuildViewOtherSquad instead builds M_ViewOtherSquad with
 * the V_ViewOtherSquad prefab, whose root must also carry a V_Squad component. Both paths assign
 * name and Viewer, so the second path overwrites what the first set there. DestroyViewOtherSquad
 * cleans up only the other-squad model and the two GameObjects, while Destroy goes through M_Squad
 * and the base.
 */
using System;
using UnityEngine;

public class C_Squad : ControlBase
{
    /// <summary>
    /// 主界面视图
    /// </summary>
    public V_Squad Viewer;
    /// <summary>
    /// 数据模型
    /// </summary>
    public M_Squad Modeler;
    /// <summary>
    /// 查看他人阵容数据
    /// </summary>
    public M_ViewOtherSquad ViewOtherModeler;

    /// <summary>
    /// Build this instance.
    /// </summary>
    public override void Build()
    {
        this.name = "C_Squad";

        //子模型
        this.BuildModel(typeof(M_Squad));
        Modeler = (M_Squad)this.ModelerGameObj.GetComponent(typeof(M_Squad));
        Modeler.Controler = this;

        //视图
        this.BuildView("V_Squad");
        Viewer = (V_Squad)this.ViewerGameObj.GetComponent(typeof(V_Squad));
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    /// <summary>
    /// Builds the view other squad.
    /// </summary>
    public void BuildViewOtherSquad()
    {
        this.name = "C_ViewOtherSquad";

        //子模型
        this.BuildModel(typeof(M_ViewOtherSquad));
        ViewOtherModeler = (M_ViewOtherSquad)this.ModelerGameObj.GetComponent(typeof(M_ViewOtherSquad));
        ViewOtherModeler.Controler = this;
        //视图
        this.BuildView("V_ViewOtherSquad");
        Viewer = (V_Squad)this.ViewerGameObj.GetComponent(typeof(V_Squad));
        ViewOtherModeler.Viewer = Viewer;
        ViewOtherModeler.init();
    }
    /// <summary>
    /// Destroies the view other squad.
    /// </summary>
    public void DestroyViewOtherSquad()
    {
        ViewOtherModeler.Destroy();
        // The two GameObjects are destroyed directly here rather than through base.Destroy.
        UnityEngine.Object.Destroy(this.ViewerGameObj.gameObject);
        UnityEngine.Object.Destroy(this.ModelerGameObj.gameObject);
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }

    public override void show()
    {
        // show reactivates an existing view and lets M_Squad refresh it; before any view exists it
        // does nothing.
        if (ViewerGameObj != null)
        {
            ViewerGameObj.SetActive(true);
            Modeler.Show();
        }
    }

}
