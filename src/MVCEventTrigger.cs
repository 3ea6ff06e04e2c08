using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 按钮点击触发器：NGUI 的 OnClick 消息到达时执行 onClick 里的代理
/// </summary>
public class MVCEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        EventDelegate.Execute(onClick);
    }
}
