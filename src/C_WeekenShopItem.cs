/*
 * Wires one weekend shop list entry around a view object the caller supplies. The model is
 * created, placed under the given parent and linked, and only then initialized.
 */
using UnityEngine;

public class C_WeekenShopItem : ControlBase
{
    public V_WeekenShopItem Viewer;
    public M_WeekenShopItem Modeler;

    public void Build(GameObject _viewer,Transform _parent)
    {
        this.name="WeekenShopItem";
        
          GameObject _model=this.BuildModel(typeof(M_WeekenShopItem));
          _model.transform.parent=_parent;
        this.Modeler=this.ModelerGameObj.GetComponent(typeof(M_WeekenShopItem)) as M_WeekenShopItem;
        this.Modeler.Controler=this;
        
        
        this.ViewerGameObj=_viewer;
        this.Viewer=this.ViewerGameObj.GetComponent(typeof(V_WeekenShopItem)) as V_WeekenShopItem;
        this.Modeler.Viewer=this.Viewer;
         this.Modeler.init();
    }
}
