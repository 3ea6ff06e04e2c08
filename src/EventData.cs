/*
 * Carries an optional name and payload to handlers; the sender argument is not kept.
 */
using UnityEngine;

/// <summary>
/// 事件数据：点击代理与事件中心传给处理函数的参数
/// </summary>
public class EventData
{
    public string Name;
    public object Data;

    public EventData(object sender, string name = null, object data = null)
    {
        Name = name;
        Data = data;
    }
}
