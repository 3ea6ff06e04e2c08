using UnityEngine;

/// <summary>
/// Holds only public serialized fields; the component has no behaviour of its own.
/// </summary>
public class V_HeroStrength : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;

    public UILabel Name;
    public UILabel Level;
    public UILabel ForwardLv;
    public UISprite Icon;
}
