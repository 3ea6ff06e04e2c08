/*
 * Turns every widget under this object gray, inactive ones included, and later restores the colors
 * it saved.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 置灰：把本对象及子对象上的控件颜色改成灰色，ResetColor 恢复原来的颜色
/// </summary>
public class GrayColor : MonoBehaviour
{
    private Dictionary<UIWidget, Color> colors = new Dictionary<UIWidget, Color>();

    public void ChangeGrey()
    {
        foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(true))
        {
            // Only the first color is saved, so calling ChangeGrey twice does not store gray as
            // the original.
            if (!colors.ContainsKey(widget))
            {
                colors[widget] = widget.color;
            }
            widget.color = Color.gray;
        }
    }

    public void ResetColor()
    {
        foreach (KeyValuePair<UIWidget, Color> item in colors)
        {
            if (item.Key != null)
            {
                item.Key.color = item.Value;
            }
        }
        colors.Clear();
    }
}
