using UnityEngine;

/// <summary>
/// Holds only references. Stars, Equips and Jibans are arrays whose lengths the prefab sets.
/// </summary>
public class V_Squad : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;

    /// <summary>
    /// 上阵武将头像（V_SquadIconItem 模板）和它们的排列
    /// </summary>
    public Transform SquadIconItem;
    public UIGrid IconGrid;

    /// <summary>
    /// 选中武将的信息
    /// </summary>
    public UILabel Name;
    public UILabel Level;
    public UILabel ForwardLv;
    public UISprite Nation;
    public GameObject[] Stars;

    /// <summary>
    /// 装备栏（category 1-4 装备，5-6 宝物）和羁绊武将栏
    /// </summary>
    public EquipInfo[] Equips;
    public JibanIconItem[] Jibans;
}
