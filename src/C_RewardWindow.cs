/*
 * Adopts a reward view supplied by the caller, creates the model GameObject under _parent, links
 * the two and initializes the model once both links are set.
 */
using UnityEngine;

public class C_RewardWindow : ControlBase
{
    public V_RewardWindow Viewer;
    public M_RewardWindow Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "RewardWindow";

        GameObject obj = BuildModel(typeof(M_RewardWindow));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_RewardWindow)) as M_RewardWindow;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_RewardWindow)) as V_RewardWindow;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }
}
