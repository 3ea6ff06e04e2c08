/*
 * Model for the single-recharge activity screen. init subscribes to the 38-23 reply and requests
 * the activity list with type 1. Each reply is handled by Php_38_23, which stores the list and
 * starts RefreshSroll. A reply tagged 1 creates one row controller per activity. A reply tagged 2
 * refreshes the existing rows in order and opens a reward window. ItemList is shared by both
 * cases, so tag 2 can update only rows created by an earlier tag 1 reply.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class M_SingleRecharge : ModelBase
{
    public C_SingleRecharge Controler;
    public V_SingleRecharge Viewer;

    private SimpleJSON.JSONArray ActivityList;
    private List<C_SingleRechargeItem> ItemList;

    public M_SingleRecharge()
    {
    }

    public void init()
    {
        // Destroy removes this same subscription.
        EventCenter.instance().asyn_add(this, "Php_38_23");
        ItemList = new List<C_SingleRechargeItem>();
        GetActivityInfo();
    }

    private void GetActivityInfo()
    {
        SimpleJSON.JSONNode request = new SimpleJSON.JSONClass();
        request["code"] = "38-23";
        request["data"]["type"] = "1";
        _root.NetProxyInc.send_to_socket_php(request, true);
    }

    private void Php_38_23(EventData e)
    {
        SimpleJSON.JSONNode res = e.Data as SimpleJSON.JSONNode;
        SimpleJSON.JSONNode _InfoContent = res["content"];
        string _Tag = _InfoContent["tag"];
        ActivityList = _InfoContent["limitactivitylist"] as SimpleJSON.JSONArray;
        StartCoroutine(RefreshSroll(_Tag, _InfoContent));
    }

    private IEnumerator RefreshSroll(string TAG, SimpleJSON.JSONNode InfoContent)
    {
        if (ActivityList.Count > 0 && TAG == "1")
        {
            SimpleJSON.JSONNode ItemInfo = new SimpleJSON.JSONClass();
            int index = 0;
            while (index < ActivityList.Count)
            {
                ItemInfo = ActivityList[index];
                Transform tempMc = UnityEngine.Object.Instantiate(Viewer.RechargeItem) as Transform;
                tempMc.parent = Viewer.ItemScroll;
                // Rows stack downward 273 units apart starting at y=186: index 0 sits at 186,
                // index 1 at -87 and index 2 at -360.
                tempMc.localPosition = new Vector3(0, 186 - 273 * index, 0);
                tempMc.localScale = Vector3.one;
                C_SingleRechargeItem tempControl = new C_SingleRechargeItem();
                // Each row gets its own controller on the clone, and the row model is parented
                // under this model's transform.
                tempControl.Build(tempMc.gameObject, transform);
                tempControl.Modeler.setItemInfo(ItemInfo, index);
                // Rows are kept in list order, so a later tag 2 reply can update them by index.
                ItemList.Add(tempControl);
                index++;
            }
        }

        if (ActivityList.Count > 0 && TAG == "2")
        {
            SimpleJSON.JSONNode reward = InfoContent["rewards"];
            RewardData rd = new RewardData();
            rd.init(_root, reward);

            int ListLen = ItemList.Count;
            int ArrayLen = ActivityList.Count;

            int index = 0;
            while (index < ArrayLen)
            {
                // Only activities that already have a row are updated; with 3 rows and 4
                // activities, index 3 is skipped.
                if (index < ListLen)
                {
                    ItemList[index].Modeler.setItemInfo(ActivityList[index], index);
                }
                index++;
            }

            // The reward window is cloned under the NGUI root, registered as C_RewardWindow and
            // given the parsed rewards.
            Transform tempMc = UnityEngine.Object.Instantiate(Viewer.RewardWindow) as Transform;
            tempMc.parent = SceneConfig.instance().NGUIRoot;
            tempMc.localPosition = Vector3.zero;
            tempMc.localScale = Vector3.one;
            C_RewardWindow rewardControl = new C_RewardWindow();
            _root.MVCManagerInc.add_control("C_RewardWindow", rewardControl);
            rewardControl.Build(tempMc.gameObject, transform);
            rewardControl.Modeler.setInfo(rd);
        }
        // Two end-of-frame waits run before ResetPosition, so the reset happens after the frames
        // in which rows were added or changed.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        Viewer.ItemScollView.ResetPosition();
    }

    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_38_23");
    }

}
