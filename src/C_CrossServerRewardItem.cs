/*
 * Wires one cross-server reward entry. Its model is parented under _parent, and it reuses _viewer
 * as the view.
 */
using UnityEngine;

public class C_CrossServerRewardItem : ControlBase
{
    public V_CrossServerRewardItem Viewer;
    public M_CrossServerRewardItem Modeler;

    /// <summary>
    /// Overload of Build taking the view object and parent from the caller; init comes after Viewer
    /// is linked.
    /// </summary>
    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "CrossServerRewardItem";

        GameObject obj = BuildModel(typeof(M_CrossServerRewardItem));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_CrossServerRewardItem)) as M_CrossServerRewardItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_CrossServerRewardItem)) as V_CrossServerRewardItem;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        // The model is torn down before the base.
        Modeler.Destroy();
        base.Destroy();
    }
}
