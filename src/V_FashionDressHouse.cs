using UnityEngine;

/// <summary>
/// Holds only public serialized fields; the component has no behaviour of its own.
/// </summary>
public class V_FashionDressHouse : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;
    public UILabel FightScore;
    public UILabel Copper;
    public UILabel Gold;
    public Transform FashionItem;
    public UIGrid FashionGuid;
}
