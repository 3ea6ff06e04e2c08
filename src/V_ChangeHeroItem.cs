using UnityEngine;

public class V_ChangeHeroItem : MonoBehaviour
{
    public UILabel Name;
    public UILabel Level;
    public UISprite Icon;
}
