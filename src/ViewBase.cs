using UnityEngine;

/// <summary>
/// 视图基类
/// </summary>
public class ViewBase : MonoBehaviour
{
}
