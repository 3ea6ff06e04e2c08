using UnityEngine;

/// <summary>
/// Exposes only the close trigger; the component has no behaviour of its own.
/// </summary>
public class V_GrowthProject : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;
}
