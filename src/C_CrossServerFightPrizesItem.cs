/*
 * Wires one prize entry. The model object goes under _parent, and the view is the passed-in
 * _viewer, not one built by BuildView.
 */
using UnityEngine;

public class C_CrossServerFightPrizesItem : ControlBase
{
    public V_CrossServerFightPrizesItem Viewer;
    public M_CrossServerFightPrizesItem Modeler;

    /// <summary>
    /// Overload of Build needing the caller's view object and parent; init runs after Viewer is
    /// set.
    /// </summary>
    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "CrossServerFightPrizesItem";

        GameObject obj = BuildModel(typeof(M_CrossServerFightPrizesItem));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_CrossServerFightPrizesItem)) as M_CrossServerFightPrizesItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_CrossServerFightPrizesItem)) as V_CrossServerFightPrizesItem;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        // The model is torn down first, then the base class.
        Modeler.Destroy();
        base.Destroy();
    }
}
