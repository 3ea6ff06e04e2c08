/*
 * Controller for one squad hero icon. It adopts a given view GameObject, builds an M_SquadIconItem
 * model under _parent, links the two and initialises the model with the icon's index. SetInfo and
 * SetSelectedBorder pass the hero, its state value and a selected id straight to the model, so
 * Build must run first to set Modeler.
 */
using UnityEngine;

public class C_SquadIconItem : ControlBase
{

    /// <summary>
    /// 主界面视图
    /// </summary>
    public V_SquadIconItem Viewer;
    /// <summary>
    /// 数据模型
    /// </summary>
    public M_SquadIconItem Modeler;

    public void Build(GameObject _viewer, Transform _parent, int index)
    {
        this.name = "SquadIconItem";

        GameObject obj = this.BuildModel(typeof(M_SquadIconItem));
        obj.transform.parent = _parent;
        this.Modeler = (M_SquadIconItem)this.ModelerGameObj.GetComponent(typeof(M_SquadIconItem));
        this.Modeler.Controler = this;

        this.ViewerGameObj = _viewer;
        this.Viewer = (V_SquadIconItem)this.ViewerGameObj.GetComponent(typeof(V_SquadIconItem));
        this.Modeler.Viewer = this.Viewer;
        this.Modeler.init(index);
    }

    public override void Destroy()
    {
        this.Modeler.Destroy();
        base.Destroy();
    }

    public void SetInfo(Hero hero, int state)
    {
        Modeler.SetInfo(hero, state);
    }

    public void SetSelectedBorder(int _id)
    {
        Modeler.SetSelectedBorder(_id);
    }
}
