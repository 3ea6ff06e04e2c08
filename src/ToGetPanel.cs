/*
 * Shows a sprite, name, how-to-get text and title set by setPanelInfo; the close button, wired in
 * Awake, destroys the panel.
 */
using UnityEngine;

/// <summary>
/// 获取途径面板：图标、名字、获取途径、标题，关闭按钮
/// </summary>
public class ToGetPanel : MonoBehaviour
{
    public UILabel Title;
    public UISprite Icon;
    public UILabel Name;
    public UILabel Recive;
    public MVCEventTrigger CloseBtn;

    private void Awake()
    {
        CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
    }

    public void setPanelInfo(string icon, string name, string recive, string title)
    {
        // icon is a sprite name, not a texture path.
        Icon.spriteName = icon;
        Name.text = name;
        Recive.text = recive;
        Title.text = title;
    }

    private void on_close_click()
    {
        Destroy(gameObject);
    }
}
