using UnityEngine;

/// <summary>
/// 自有账号登录视图
/// </summary>
public class V_SelfLogin : MonoBehaviour
{
}
