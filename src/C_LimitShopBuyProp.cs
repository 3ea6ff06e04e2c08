/*
 * Turns an existing view object into a buy-quantity dialog. It creates a model parented under the
 * given transform and binds it to that view. No view is built here, so the caller supplies an
 * already instantiated object.
 */
using UnityEngine;

public class C_LimitShopBuyProp : ControlBase
{
   public V_LimitShopBuyProp Viewer;
   public M_LimitShopBuyProp Modeler;
	
	public void Build(GameObject _viewer, Transform _parent)
    {
        name = "LimitShopBuyProp";
		
        GameObject obj_model = BuildModel(typeof(M_LimitShopBuyProp));
        obj_model.transform.parent = _parent;		
        Modeler = ModelerGameObj.GetComponent(typeof(M_LimitShopBuyProp)) as M_LimitShopBuyProp;
        Modeler.Controler = this;
		// The passed object becomes the view, so the model's init wires buttons on that object.
		ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_LimitShopBuyProp)) as V_LimitShopBuyProp;
        Modeler.Viewer = Viewer;		
		Modeler.init();
    }
}
