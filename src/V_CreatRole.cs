using UnityEngine;

/// <summary>
/// 创建角色视图
/// </summary>
public class V_CreatRole : MonoBehaviour
{
    public MVCEventTrigger RandomBtn;
    public MVCEventTrigger CreatBtn;
    /// <summary>
    /// 性别按钮：0 女，1 男
    /// </summary>
    public MVCEventTrigger[] GenderBtn;
    public UIInput NickName;
    public GameObject[] GenderShowObjs;
    public GameObject[] GenderSelectObjs;
    public Transform SelectRoleObj;
}
