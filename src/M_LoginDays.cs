/*
 * Drives the consecutive-login reward window. init subscribes to the 30-1 and 30-2 server replies,
 * sends the 30-1 list request and loads the header texture. Destroy undoes both subscriptions and
 * releases that texture under the same key. The 30-1 reply builds one C_SignInItem per day into
 * controlList. The 30-2 reply shows a reward window, refreshes those items by position, and then
 * sends an 11-4 request for red-dot data.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;

/// <summary>
/// 连续登陆
/// </summary>
public class M_LoginDays : ModelBase
{
    public V_LoginDays Viewer;
    public C_LoginDays Controler;
    /// <summary>
    /// Holds the day items in server list order. Php_30_2 updates them by index, so this list must
    /// stay parallel to the one built in initList.
    /// </summary>
    private ArrayList controlList;


    #region publick
    public M_LoginDays()
    {

    }

    /// <summary>
    /// 初始化事件代理
    /// </summary>
    public void init()
    {
        controlList = new ArrayList();
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
        // Both handlers are subscribed before the list request goes out, so they are already
        // registered when its reply arrives.
        EventCenter.instance().asyn_add(this, "Php_30_1");
        EventCenter.instance().asyn_add(this, "Php_30_2");
        //请求连续登陆列表
        loginDaysList();
        SceneConfig.instance().LoadTexture("DialogHead/490", "LoginDays");
    }

    /// <summary>
    /// 销毁函数
    /// </summary>
    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_30_1");
        EventCenter.instance().remove(this, "Php_30_2");
        SceneConfig.instance().ReleaseTexture("LoginDays");
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void on_close_click(EventData e)
    {
        _root.MVCManagerInc.add_control_json(_root.MVCConfig["Home"]);
    }


    /// <summary>
    /// 请求签到列表数据
    /// </summary>
    private void loginDaysList()
    {
        JSONNode sendData = new JSONClass();
        sendData["code"] = "30-1";
        sendData["data"] = string.Empty;
        _root.NetProxyInc.send_to_socket_php(sendData);
    }

    /// <summary>
    /// 连续登陆列表数据回调
    /// </summary>
    /// <param name="e">回调函数，返回签到列表数据</param>
    public void Php_30_1(EventData e)
    {
        JSONArray info = (e.Data as JSONNode)["content"]["logindayslist"] as JSONArray;
        initList(info);
    }

    /// <summary>
    /// 注册连续登陆领取物品的回调
    /// </summary>
    public void Php_30_2(EventData e)
    {
        JSONNode signInfo = (e.Data as JSONNode)["content"];
        JSONNode reward = signInfo["rewards"];
        RewardData data = new RewardData();
        data.init(_root, reward);
        // The reward window is instantiated under this window's transform and registered with the
        // MVC manager before Build and setInfo run.
        Transform obj = Object.Instantiate(Viewer.SignInRewardMC) as Transform;
        obj.parent = Viewer.transform;
        obj.localPosition = Vector3.zero;
        obj.localScale = Vector3.one;

        C_RewardWindow win = new C_RewardWindow();
        _root.MVCManagerInc.add_control("C_RewardWindow", win);
        win.Build(obj.gameObject, transform);
        win.Modeler.setInfo(data);


        JSONArray infoList = signInfo["logindayslist"] as JSONArray;

        {
            // Assumes the claim reply lists the same days in the same order as the 30-1 list. An
            // entry beyond the end of controlList would make the indexer throw.
            int size = infoList.Count;
            for (int i = 0; i < size; i++)
            {
                JSONNode info = infoList[i];
                C_SignInItem item = controlList[i] as C_SignInItem;
                item.Modeler.refreshInfo(info);
            }
        }
        getRedInfo();
    }

    /// <summary>
    /// 连续登陆更改红点信息-发送网络请求
    /// </summary>
    private void getRedInfo()
    {
        JSONNode data = new JSONClass();
        data["code"] = "11-4";
        data["data"] = string.Empty;
        _root.NetProxyInc.send_to_socket_php(data);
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
        // Index of the first entry whose status is "completed", or -1 if there is none.
        int firstCompleted = -1;

        //签到按天数赋值
        for (int i = 0; i < size; i++)
        {
            JSONNode info = listData[i];
            if (firstCompleted == -1 && info["status"].Value == "completed")
            {
                firstCompleted = i;
            }
            Transform obj = Object.Instantiate(Viewer.SignInItemMC) as Transform;
            obj.name = "item" + i;
            obj.parent = Viewer.Grid.transform;
            obj.localPosition = Vector3.zero;
            obj.localScale = Vector3.one;
            C_SignInItem item = new C_SignInItem();
            item.Build(obj.gameObject, transform);
            // Passes 2 as the mode; M_SignIn builds the same kind of item with 1.
            item.Modeler.setInfo(info, 2);
            controlList.Add(item);
        }
        // Reposition lays out the new children, and ResetPosition returns the scroll view to its
        // start before any scroll offset is applied.
        Viewer.Grid.Reposition();
        Viewer.ScrollView.ResetPosition();

        //滚动到已领取的位置
        if (firstCompleted > 1)
        {
            // Moves the view up by firstCompleted - 1 rows, capped at 16. For example,
            // firstCompleted 5 moves up 4 cell heights and 30 moves up 16, while 0 or 1 skips
            // scrolling.
            int rows = Mathf.Min(firstCompleted - 1, 16);
            Vector3 pos = Viewer.ScrollView.transform.localPosition;
            pos.y += Viewer.Grid.cellHeight * rows;
            // SpringPanel animates to the target position with strength 13 rather than jumping
            // there.
            SpringPanel.Begin(Viewer.ScrollView.gameObject, pos, 13f);
        }
    }
    #endregion
}
