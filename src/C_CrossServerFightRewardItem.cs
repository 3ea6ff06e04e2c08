/*
 * Wires one fight reward entry. The model object is placed under _parent, and the given _viewer
 * object is used as the view.
 */
using UnityEngine;

public class C_CrossServerFightRewardItem : ControlBase
{
    public V_CrossServerFightRewardItem Viewer;
    public M_CrossServerFightRewardItem Modeler;

    /// <summary>
    /// Overload of Build requiring the caller's view and parent; init runs after Viewer is set.
    /// </summary>
    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "CrossServerFightRewardItem";

        GameObject obj = BuildModel(typeof(M_CrossServerFightRewardItem));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_CrossServerFightRewardItem)) as M_CrossServerFightRewardItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_CrossServerFightRewardItem)) as V_CrossServerFightRewardItem;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }

    public override void Destroy()
    {
        // The model's Destroy runs before the base teardown.
        Modeler.Destroy();
        base.Destroy();
    }
}
