// Stand-in for the NGUI 3 UI plug-in: panels, grids, scroll views, input, buttons, drag and drop, tweens.
// Layout and motion end at their target at once (nothing is drawn). Not NGUI's code.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset { get; set; }
    public Vector4 baseClipRegion = new Vector4(0, 0, Screen.width, Screen.height);
    public Vector4 finalClipRegion
    {
        get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
    }
}

/// <summary>Lays active children out left to right, maxPerLine to a row (0 = one row).</summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine;
    public bool repositionNow;

    void Start() { Reposition(); }
    void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

    public void Reposition()
    {
        int i = 0;
        for (int c = 0; c < transform.childCount; c++)
        {
            var t = transform.GetChild(c);
            if (!t.gameObject.activeSelf) continue;
            int x = maxPerLine > 0 ? i % maxPerLine : i, y = maxPerLine > 0 ? i / maxPerLine : 0;
            t.localPosition = new Vector3(x * cellWidth, -y * cellHeight, t.localPosition.z);
            i++;
        }
    }
}

public class UIScrollView : MonoBehaviour
{
    /// <summary>
    /// This stub does nothing here; NGUI's version moves the content back to the scroll view's
    /// starting edge.
    /// </summary>
    public void ResetPosition() { }
}

/// <summary>Lays children out top to bottom, itemSize apart.</summary>
public class UIWrapContent : MonoBehaviour
{
    public int itemSize = 100;
    public int minIndex;
    public int maxIndex;

    public void SortBasedOnScrollMovement()
    {
        // Places children straight down in child order and calls no item callback; NGUI's version
        // sorts them by current position, follows the scroll direction and calls onInitializeItem
        // for each.
        for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).localPosition = new Vector3(0, -i * itemSize, 0);
    }
}

public class SpringPanel : MonoBehaviour
{
    public Vector3 target;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        // Moves the object at once and ignores strength; NGUI's version springs it toward pos over
        // several frames.
        var sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
        sp.target = pos;
        go.transform.localPosition = pos;
        return sp;
    }
}

public static class NGUIMath
{
    /// <summary>Bounds of the active widgets under content, from local positions (scale ignored) relative to relativeTo.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        bool any = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        foreach (var w in content.GetComponentsInChildren<UIWidget>())
        {
            var p = Vector3.zero;
            for (var t = w.transform; t != null && t != relativeTo; t = t.parent) p = p + t.localPosition;
            var lo = new Vector3(p.x - w.width * .5f, p.y - w.height * .5f, p.z);
            var hi = new Vector3(p.x + w.width * .5f, p.y + w.height * .5f, p.z);
            if (!any) { min = lo; max = hi; any = true; continue; }
            min = new Vector3(System.Math.Min(min.x, lo.x), System.Math.Min(min.y, lo.y), System.Math.Min(min.z, lo.z));
            max = new Vector3(System.Math.Max(max.x, hi.x), System.Math.Max(max.y, hi.y), System.Math.Max(max.z, hi.z));
        }
        return new Bounds((min + max) * .5f, max - min);
    }
}

public class UIInput : MonoBehaviour
{
    public string value { get; set; } = "";
    public override string ScreenText() { return " [input \"" + value + "\"]"; }
}

/// <summary>isEnabled is the BoxCollider's enabled (the engine's click needs the collider); normalSprite shows on the UISprite.</summary>
public class UIButton : MonoBehaviour
{
    string mNormal;

    public bool isEnabled
    {
        get { var c = GetComponent<Collider>(); return enabled && (c == null || c.enabled); }
        set { var c = GetComponent<Collider>(); if (c != null) c.enabled = value; else enabled = value; }
    }

    public string normalSprite
    {
        get { return mNormal; }
        set { mNormal = value; var s = GetComponent<UISprite>(); if (s != null) s.spriteName = value; }
    }
}

public class UITextList : MonoBehaviour
{
    public List<string> lines = new List<string>();
    public void Add(string text) { lines.Add(text); }
    public void Clear() { lines.Clear(); }
    public override string ScreenText() { return lines.Count == 0 ? null : " [list \"" + string.Join("\" \"", lines) + "\"]"; }
}

public class UIDragDropItem : MonoBehaviour
{
    protected Transform mParent;
    protected Transform mTrans { get { return transform; } }

    /// <summary>Remembers the current parent.</summary>
    protected virtual void OnDragDropStart() { mParent = mTrans.parent; }
    /// <summary>Goes back under mParent.</summary>
    protected virtual void OnDragDropRelease(GameObject surface) { mTrans.parent = mParent; }
}

public class UIDragObject : MonoBehaviour { }
public class UIPlaySound : MonoBehaviour { }

public class UIProgressBar : MonoBehaviour
{
    float mValue;
    public float value { get { return mValue; } set { mValue = value < 0 ? 0 : value > 1 ? 1 : value; } }
    public override string ScreenText() { return " [bar " + System.Math.Round(mValue * 100) + "%]"; }
}
public class UISlider : UIProgressBar { }

public class UITweener : MonoBehaviour
{
    public float delay;
    public float duration = 1f;
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
}

public class TweenPosition : UITweener
{
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        // Jumps straight to pos and only records duration; NGUI's version animates from the
        // current position over duration, and TweenScale.Begin below differs the same way.
        var tw = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tw.duration = duration;
        go.transform.localPosition = pos;
        return tw;
    }
}

public class TweenScale : UITweener
{
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        var tw = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
        tw.duration = duration;
        go.transform.localScale = scale;
        return tw;
    }
}
