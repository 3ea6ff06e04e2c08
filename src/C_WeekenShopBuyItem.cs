/*
 * Wires one weekend shop purchase entry. The view is an existing object passed in rather than
 * loaded, and the new model object is placed under the given parent before the two are linked.
 */
using UnityEngine;

public class C_WeekenShopBuyItem : ControlBase
{
    public V_WeekenShopBuyItem Viewer;
    public M_WeekenShopBuyItem Modeler;

    public void Build(GameObject _viewer,Transform _parent)
    {
        this.name="WeekenShopBuyItem";
        
          GameObject _model=this.BuildModel(typeof(M_WeekenShopBuyItem));
          // The model is reparented before init, so it already sits under the caller's transform.
          _model.transform.parent=_parent;
        this.Modeler=this.ModelerGameObj.GetComponent(typeof(M_WeekenShopBuyItem)) as M_WeekenShopBuyItem;
        this.Modeler.Controler=this;
        
        
        this.ViewerGameObj=_viewer;
        this.Viewer=this.ViewerGameObj.GetComponent(typeof(V_WeekenShopBuyItem)) as V_WeekenShopBuyItem;
        this.Modeler.Viewer=this.Viewer;
         this.Modeler.init();
    }
}
