/*
 * Populates and closes the reward popup. Either setInfo overload turns each reward into a
 * C_CommonIcon cell under the grid via initIcon, then lays out the grid once at the end. The
 * RewardData form also fills the before-and-after stamina labels. Closing removes the controller,
 * broadcasts checkNextNode and then calls OnCloseClick if one is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SimpleJSON;

/// <summary>
/// 现实奖励面板
/// </summary>
public class M_RewardWindow : ModelBase
{
    public V_RewardWindow Viewer;
    public C_RewardWindow Controler;
    /// <summary>
    /// Optional callback, invoked after the controller is removed and checkNextNode is sent.
    /// </summary>
    public OnClose OnCloseClick;//正确关闭窗口时调用的回调方法
    #region publick

    public M_RewardWindow()
    {

    }

    /// <summary>
    /// 初始化事件代理
    /// </summary>
    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
        // The close and confirm buttons share one handler, so both close the window the same way.
        Viewer.ConfirmBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));

    }
    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    public void on_close_click(EventData e)
    {
        _root.MVCManagerInc.del_control("C_RewardWindow");
        // checkNextNode is sent on every close, before the caller's callback runs.
        EventCenter.instance().asyn_send(this, "checkNextNode", null);
        if (OnCloseClick != null)
        {
            OnCloseClick();
        }
    }

    /// <summary>
    /// 显示图标
    /// </summary>
    /// <param name="type">1:货币,2:堡垒剩余次数,3:物品,4:英雄,5:宠物</param>
    /// <param name="icon">图标名</param>
    /// <param name="iconbg">图标底框</param>
    /// <param name="stars">图标框活品质边框</param>
    private void initIcon(int type, string icon, string iconbg, int stars, string name, string count, JSONNode info)
    {
        // Each call adds one child named icon to the grid. Its position is set later, when setInfo
        // calls Grid.Reposition.
        Transform obj = UnityEngine.Object.Instantiate(Viewer.RewardMC) as Transform;
        obj.name = "icon";
        obj.parent = Viewer.Grid.transform;
        obj.localPosition = Vector3.zero;
        obj.localScale = Vector3.one;
        C_CommonIcon iconControl = new C_CommonIcon();
        iconControl.Build(obj.gameObject, transform);
        iconControl.Modeler.setUIInfo(type, icon, iconbg, stars, name, count, info);
    }



    /// <summary>
    /// 设置标题
    /// </summary>
    /// <param name="title">标题名</param>
    public void setTitle(string title)
    {
        Viewer.Title.text = title;
    }



    /// <summary>
    /// 设置奖励物品
    /// </summary>
    /// <param name="reward">奖励物品数组</param>
    public void setInfo(RewardData reward)
    {
        
        // Cells appear in this order: resources, items, heroes, pets.
        List<JSONNode> list = reward.getRewardResource();//资源类型
        list.AddRange(reward.getRewardItems());//物品类型
        list.AddRange(reward.getRewardHeros());//英雄类型
        list.AddRange(reward.getRewardPets());//宠物类型

        int size = list.Count;
        for (int i = 0; i < size; i++)
        {
            JSONNode info = list[i];
            // This overload passes the entry's info field as the item JSON, while the string
            // overload passes mInfo.
            initIcon(info["type"].AsInt, info["icon"], info["iconbg"], info["stars"].AsInt, info["name"], info["count"], info["info"]);
        }

        List<JSONNode> specialList = reward.getSpecialRewardResource();//特殊资源类型（体力）
        for (int i = 0; i < specialList.Count; i++)
        {
            JSONNode info = specialList[i];
            if (info["type"].AsInt == 1)
            {
                // Example: final 120 and last 20 show 100 before and 120 after. Only type 1
                // entries update the labels, and a later such entry overwrites an earlier one.
                Viewer.OldTili.text = (info["final"].AsInt - info["last"].AsInt).ToString();
                Viewer.NewTili.text = info["final"].AsInt.ToString();
            }

        }

        Viewer.Grid.Reposition();
    }

    /// <summary>
    /// 设置奖励物品（主要是用于礼包抽奖信息展示）
    /// </summary>
    /// <param name="reward">奖励物品字符串</param>
    public void setInfo(string reward)
    {
        //123,123|432|213,123|432|213
        string[] list = reward.Split(',');//每条信息
        int size = list.Length;
        for (int i = 0; i < size; i++)
        {
            JSONNode info = StringUtil.getRewardInfo(_root, list[i]);
            // Entries that getRewardInfo cannot resolve come back as null and are skipped, so they
            // produce no cell.
            if (info == null)
            {
                continue;
            }
            initIcon(info["type"].AsInt, info["icon"], info["iconbg"], info["stars"].AsInt, info["name"], info["count"], info["mInfo"]);
        }
        Viewer.Grid.Reposition();
    }

    #endregion

    #region  private

    #endregion
    public delegate void OnClose();
}
