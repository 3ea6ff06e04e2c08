/*
 * Pairs a new model GameObject, parented under _parent, with a fight-order view created elsewhere,
 * links them and initializes the model; with no Destroy override, the base destroys both objects,
 * including the passed-in view.
 */
using UnityEngine;

/// <summary>
/// 出战顺序：视图由队伍界面实例化（FightSortPanel）后交来，调用者再 Modeler.initData(出战成员)
/// </summary>
public class C_GuildCopyFightSort : ControlBase
{
    public V_GuildCopyFightSort Viewer;
    public M_GuildCopyFightSort Modeler;

    public void Build(GameObject _viewer, Transform _parent)
    {
        name = "GuildCopyFightSort";

        GameObject obj_model = BuildModel(typeof(M_GuildCopyFightSort));
        obj_model.transform.parent = _parent;
        Modeler = ModelerGameObj.GetComponent(typeof(M_GuildCopyFightSort)) as M_GuildCopyFightSort;
        Modeler.Controler = this;
        ViewerGameObj = _viewer;
        Viewer = ViewerGameObj.GetComponent(typeof(V_GuildCopyFightSort)) as V_GuildCopyFightSort;
        Modeler.Viewer = Viewer;
        Modeler.init();
    }
}
