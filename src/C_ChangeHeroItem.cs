/*
 * Controller for one hero entry in a list. Unlike the screen controllers, it takes an existing
 * view GameObject instead of loading one. Build creates an M_ChangeHeroItem model parented under
 * _parent, links the model to the view and then runs init. SetInfo passes a hero straight to the
 * model.
 */
using UnityEngine;

public class C_ChangeHeroItem : ControlBase
{

    /// <summary>
    /// 主界面视图
    /// </summary>
    public V_ChangeHeroItem Viewer;
    /// <summary>
    /// 数据模型
    /// </summary>
    public M_ChangeHeroItem Modeler;


    public void Build(GameObject _viewer, Transform _parent)
    {
        this.name = "ChangeHeroItem";

        GameObject obj = this.BuildModel(typeof(M_ChangeHeroItem));
        obj.transform.parent = _parent;
        this.Modeler = (M_ChangeHeroItem)this.ModelerGameObj.GetComponent(typeof(M_ChangeHeroItem));
        this.Modeler.Controler = this;

        this.ViewerGameObj = _viewer;
        this.Viewer = (V_ChangeHeroItem)this.ViewerGameObj.GetComponent(typeof(V_ChangeHeroItem));
        this.Modeler.Viewer = this.Viewer;
        this.Modeler.init();
    }

    public override void Destroy()
    {
        this.Modeler.Destroy();
        base.Destroy();
    }

    public void SetInfo(Hero hero)
    {
        this.Modeler.SetInfo(hero);
    }

}
