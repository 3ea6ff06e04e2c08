// Stand-in for the NGUI 3 UI plug-in: widgets (label, sprite, texture) keeping the state a person reads,
// shown on the engine stand-in's text screen. Not NGUI's code.
using System.Text.RegularExpressions;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color { get; set; } = Color.white;
    public int width { get; set; } = 100;
    public int height { get; set; } = 100;
}

public class UILabel : UIWidget
{
    static readonly Regex markup = new Regex(@"\[([0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisuc]|/?sub|/?sup|url=[^\]]*|/url)\]");

    public string text { get; set; } = "";
    public Color effectColor { get; set; } = Color.black;
    public int spacingY { get; set; }

    /// <summary>The text as seen: colour and style codes removed, line breaks as \n.</summary>
    public override string ScreenText()
    {
        if (string.IsNullOrEmpty(text)) return null;
        return ": \"" + markup.Replace(text, "").Replace("\r", "").Replace("\n", "\\n") + "\"";
    }
}

public class UISprite : UIWidget
{
    public string spriteName { get; set; }
    public UIAtlas atlas { get; set; }

    public override string ScreenText()
    {
        return string.IsNullOrEmpty(spriteName) || GetComponent<UILabel>() != null ? null : " [sprite " + spriteName + "]";
    }
}

public class UITexture : UIWidget
{
    public Texture mainTexture { get; set; }
    public void MakePixelPerfect() { }

    public override string ScreenText() { return mainTexture == null ? null : " [texture " + mainTexture.name + "]"; }
}

public class UIAtlas : MonoBehaviour { }
