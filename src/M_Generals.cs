using UnityEngine;

public class M_Generals : ModelBase
{
    public C_Generals Controler;
    public V_Generals Viewer;

    /// <summary>
    /// 武将列表：玩家的每个武将一个 C_GeneralsItem
    /// </summary>
    public void init()
    {
        int i = 0;
        foreach (Hero hero in _root.heroService.getAllHeros())
        {
            Transform item = Instantiate(Viewer.GeneralsItem) as Transform;
            item.parent = Viewer.Grid.transform;
            item.localScale = Vector3.one;
            item.gameObject.name = (i++).ToString();
            C_GeneralsItem com = new C_GeneralsItem();
            com.Build(item.gameObject, this.transform);
            com.Modeler.initData(hero);
        }
        Viewer.Grid.Reposition();
    }
}
