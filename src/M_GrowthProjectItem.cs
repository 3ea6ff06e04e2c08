using UnityEngine;

/// <summary>
/// 成长计划条目（src/ 中没有它的数据）
/// </summary>
public class M_GrowthProjectItem : ModelBase
{
    public C_GrowthProjectItem Controler;
    public V_GrowthProjectItem Viewer;

    public void init()
    {

    }

    public void Destroy()
    {

    }
}
