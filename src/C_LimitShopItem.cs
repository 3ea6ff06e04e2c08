/*
 * Turns one already instantiated shop row into an item controller. Its model is parented under the
 * given transform, which M_LimitShop passes as its own transform, and is then bound to the row's
 * view.
 */
using UnityEngine;

public class C_LimitShopItem : ControlBase
{
   public V_LimitShopItem Viewer;
   public M_LimitShopItem Modeler;
	
	public void Build(GameObject _viewer, Transform _parent)
    {
        name = "LimitShopItem";
		
        GameObject obj_model = BuildModel(typeof(M_LimitShopItem));
        obj_model.transform.parent = _parent;		
        Modeler = ModelerGameObj.GetComponent(typeof(M_LimitShopItem)) as M_LimitShopItem;
        Modeler.Controler = this;
		ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_LimitShopItem)) as V_LimitShopItem;
        Modeler.Viewer = Viewer;		
		// init only wires the buy button; the row's content arrives later through Modeler.setInfo.
		Modeler.init();
    }
}
