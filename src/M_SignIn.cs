/*
 * Drives the daily sign-in window. init subscribes to the 30-1 and 30-3 replies and sends the same
 * 30-1 request as the login-days window, but reads the successionslist key of the reply. The items
 * built from that list are kept in controlList. The 30-3 reply opens a reward window, refreshes
 * the items by index and broadcasts checkNextNode. Closing the window also broadcasts
 * checkNextNode, after returning to Home.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;

/// <summary>
/// 签到
/// </summary>
public class M_SignIn : ModelBase
{
    public V_SignIn Viewer;
    public C_SignIn Controler;
    /// <summary>
    /// Holds the day items in reply order; the 30-3 claim handler indexes them again to refresh
    /// them.
    /// </summary>
    private ArrayList controlList;


    #region publick
    public M_SignIn()
    {


    }

    /// <summary>
    /// 初始化事件代理
    /// </summary>
    public void init()
    {
        controlList = new ArrayList();
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
        EventCenter.instance().asyn_add(this, "Php_30_1");
        EventCenter.instance().asyn_add(this, "Php_30_3");
        //请求签到列表
        signInList();
    }

    /// <summary>
    /// 销毁函数
    /// </summary>
    public void Destroy()
    {
        // Only the two event subscriptions are undone, since this window loads no texture.
        EventCenter.instance().remove(this, "Php_30_1");
        EventCenter.instance().remove(this, "Php_30_3");
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void on_close_click(EventData e)
    {
        // Closing reopens Home through the MVC config and then sends checkNextNode.
        _root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
        EventCenter.instance().asyn_send(this, "checkNextNode", null);
    }

    #region public
    /// <summary>
    /// 请求签到列表数据
    /// </summary>
    private void signInList()
    {
        JSONNode sendData = new JSONClass();
        sendData["code"] = "30-1";
        sendData["data"] = string.Empty;
        _root.NetProxyInc.send_to_socket_php(sendData);
    }

    /// <summary>
    /// 签到列表数据回调
    /// </summary>
    /// <param name="e">回调函数，返回签到列表数据</param>
    public void Php_30_1(EventData e)
    {
        JSONArray info = (e.Data as JSONNode)["content"]["successionslist"] as JSONArray;
        initList(info);
    }
    /// <summary>
    /// 注册签到领取物品的回调
    /// </summary>
    public void Php_30_3(EventData e)
    {
        JSONNode signInfo = (e.Data as JSONNode)["content"];
        JSONNode reward = signInfo["rewards"];
        RewardData data = new RewardData();
        data.init(_root, reward);
        // The reward window is built under this window and registered before setInfo fills it.
        Transform obj = Object.Instantiate(Viewer.SignInRewardMC) as Transform;
        obj.parent = Viewer.transform;
        obj.localPosition = Vector3.zero;
        obj.localScale = Vector3.one;

        C_RewardWindow win = new C_RewardWindow();
        _root.MVCManagerInc.add_control("C_RewardWindow", win);
        win.Build(obj.gameObject, transform);
        win.Modeler.setInfo(data);

        JSONArray infoList = signInfo["successionslist"] as JSONArray;
        
        {
            // Requires the claim list to match the 30-1 list entry for entry, because item i of
            // controlList is refreshed with entry i.
            int size = infoList.Count;
            for (int i = 0; i < size; i++)
            {
                JSONNode info = infoList[i];
                C_SignInItem item = controlList[i] as C_SignInItem;
                item.Modeler.refreshInfo(info);
            }
        } 
        EventCenter.instance().asyn_send(this, "checkNextNode", null);
    }
    #endregion
    #region private

    /// <summary>
    /// 初始化签到列表
    /// </summary>
    /// <param name="listData">签到列表数据</param>
    private void initList(JSONArray listData)
    {
        int size = listData.Count;

        //签到按天数赋值
        for (int i = 0; i < size; i++)
        {
            JSONNode info = listData[i];
            Transform obj = Object.Instantiate(Viewer.SignInItemMC) as Transform;
            obj.name = "item" + i;
            obj.parent = Viewer.Grid.transform;
            obj.localPosition = Vector3.zero;
            obj.localScale = Vector3.one;
            C_SignInItem item = new C_SignInItem();
            item.Build(obj.gameObject, transform);
            // Passes 1 as the mode; the login-days window builds the same item type with 2.
            item.Modeler.setInfo(info, 1);
            controlList.Add(item);
        }
        Viewer.Grid.Reposition();
        // Unlike the login-days list, this list does not scroll to a completed day, so the view
        // stays at its start.
        Viewer.ScrollView.ResetPosition();
    }
    #endregion
    #endregion
}
