using UnityEngine;

/// <summary>
/// Tests expect Name to show the hero's name after a hero reward icon is clicked.
/// </summary>
public class V_HeroInfo : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;

    public UILabel Name;
    public UILabel Level;
    public UILabel ForwardLv;
    public UILabel Quality;
    public UISprite Nation;
    public UISprite Icon;
    public UISprite IconBg;
    public GameObject[] Stars;
}
