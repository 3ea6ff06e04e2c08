/*
 * Runs server selection. init subscribes to the arealist reply and requests the list. The reply
 * builds one LoginAreaItem per server and picks a default. The enter button then sends login with
 * the chosen server's id. lastIndex is the shared selection and stays -1 until a server is chosen.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// 选服登录：请求服务器列表（arealist），选择服务器，进入游戏（login）
/// </summary>
public class M_Login : ModelBase
{
    public V_Login Viewer;
    public C_Login Controler;

    private JSONArray areaList;
    private int lastIndex = -1;

    public void init()
    {
        Viewer.EnterBtn.onClick.Add(new EventDelegate(this, "on_EnterBtn_click", new EventData(this, null)));
        EventCenter.instance().asyn_add(this, "Php_arealist");
        _root.send("arealist", string.Empty);
    }

    /// <summary>
    /// 服务器列表回包：content.arealist[i] = {id, name, status, userlist}，默认选中第一个未隐藏的
    /// </summary>
    public void Php_arealist(EventData e)
    {
        areaList = (e.Data as JSONNode)["content"]["arealist"] as JSONArray;
        if (areaList == null)
        {
            return;
        }
        for (int i = 0; i < areaList.Count; i++)
        {
            GameObject obj = Object.Instantiate(Viewer.AreaItem) as GameObject;
            obj.name = "item" + i;
            obj.transform.parent = Viewer.AreaGrid.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.GetComponent<LoginAreaItem>().setInfo(areaList[i], i);
            // Only the first non-hidden entry is picked automatically. For example, statuses
            // hidden, new, hot select index 1.
            if (lastIndex < 0 && areaList[i]["status"].Value != "hidden")
            {
                setLastLogin(i);
            }
        }
        Viewer.AreaGrid.Reposition();
    }

    /// <summary>
    /// 选中服务器（LoginAreaItem 点击经 MVCManager.send 调用）
    /// </summary>
    public void setLastLogin(int index)
    {
        lastIndex = index;
        // index must lie within areaList; it is not range-checked here.
        Viewer.AreaName.text = areaList[index]["name"].Value;
    }

    public void on_EnterBtn_click(EventData e)
    {
        if (lastIndex < 0)
        {
            // With no selection, such as an empty or all-hidden list, entering sends nothing.
            return;
        }
        _root.send("login", areaList[lastIndex]["id"].Value);
    }
}
