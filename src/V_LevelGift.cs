using UnityEngine;

/// <summary>
/// Exposes only the close trigger; the component has no behaviour of its own.
/// </summary>
public class V_LevelGift : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;
}
