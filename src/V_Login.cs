using UnityEngine;

/// <summary>
/// 选服登录视图
/// </summary>
public class V_Login : MonoBehaviour
{
    /// <summary>
    /// 服务器列表
    /// </summary>
    public UIGrid AreaGrid;
    /// <summary>
    /// 服务器条目模板（LoginAreaItem 预制体）
    /// </summary>
    public GameObject AreaItem;
    /// <summary>
    /// 当前选中的服务器名
    /// </summary>
    public UILabel AreaName;
    /// <summary>
    /// Tests log in by clicking this trigger at UI Root/V_Login/EnterBtn.
    /// </summary>
    public MVCEventTrigger EnterBtn;
}
