using UnityEngine;

/// <summary>
/// 登录背景视图
/// </summary>
public class V_BackGround : MonoBehaviour
{
}
