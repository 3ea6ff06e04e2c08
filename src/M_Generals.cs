/*
 * Hero list model that rebuilds one row per player hero each time init runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class M_Generals : ModelBase
{
    public C_Generals Controler;
    public V_Generals Viewer;

    private List<C_GeneralsItem> items = new List<C_GeneralsItem>();

    /// <summary>
    /// 武将列表：玩家的每个武将一个 C_GeneralsItem（再显示时先去掉旧的）
    /// </summary>
    public void init()
    {
        foreach (C_GeneralsItem old in items)
        {
            // Detached first so that the grid's Reposition lays out only the new rows.
            old.ViewerGameObj.transform.parent = null;
            old.Destroy();
        }
        items.Clear();
        int i = 0;
        foreach (Hero hero in _root.heroService.getAllHeros())
        {
            Transform item = Instantiate(Viewer.GeneralsItem) as Transform;
            item.parent = Viewer.Grid.transform;
            item.localScale = Vector3.one;
            // Rows are named by their index in getAllHeros order.
            item.gameObject.name = (i++).ToString();
            C_GeneralsItem com = new C_GeneralsItem();
            com.Build(item.gameObject, this.transform);
            // Each row gets the live Hero from the service, not a copy.
            com.Modeler.initData(hero);
            items.Add(com);
        }
        Viewer.Grid.Reposition();
    }
}
