/*
 * Wires one report entry. The model is parented under _parent, and the existing _viewer object
 * serves as the view.
 */
using UnityEngine;

public class C_CrossServerFightReoprtItem : ControlBase
{
    public V_CrossServerFightReoprtItem Viewer;
    public M_CrossServerFightReoprtItem Modeler;

    /// <summary>
    /// Overload of Build that takes the caller's view object and parent; init follows the Viewer
    /// link.
    /// </summary>
    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "CrossServerFightReoprtItem";

        GameObject obj = BuildModel(typeof(M_CrossServerFightReoprtItem));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_CrossServerFightReoprtItem)) as M_CrossServerFightReoprtItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_CrossServerFightReoprtItem)) as V_CrossServerFightReoprtItem;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        // The model's own teardown runs before the base class's.
        Modeler.Destroy();
        base.Destroy();
    }
}
