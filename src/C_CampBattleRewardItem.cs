/*
 * Wires one camp battle reward entry. The model object is parented under _parent, and the view is
 * the existing _viewer object rather than one made by BuildView.
 */
using UnityEngine;

public class C_CampBattleRewardItem : ControlBase
{
    public V_CampBattleRewardItem Viewer;
    public M_CampBattleRewardItem Modeler;

    /// <summary>
    /// This is an overload, not an override of Build(), so callers must supply the view object and
    /// the parent.
    /// </summary>
    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "CampBattleRewardItem";

        GameObject obj = BuildModel(typeof(M_CampBattleRewardItem));
        obj.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_CampBattleRewardItem)) as M_CampBattleRewardItem;
        Modeler.Controler = this;

        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_CampBattleRewardItem)) as V_CampBattleRewardItem;
        Modeler.Viewer = Viewer;
    }
}
