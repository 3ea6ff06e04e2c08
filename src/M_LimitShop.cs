/*
 * Shows a limited-time shop. init registers for "Php_38_24" replies and requests the listing. The
 * same reply handler serves listings and purchases, which M_LimitShopItem sends with type "2"; the
 * reply's "tag" tells them apart. Listing replies rebuild the rows, while purchase replies refresh
 * the existing rows, update the purse and open a reward window. Every reply also resets the
 * start–end line and the per-second remaining-time countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class M_LimitShop : ModelBase
{
    public C_LimitShop Controler;
    public V_LimitShop Viewer;

    /// <summary>
    /// Row controllers in list order; a row's position is also the index it sends when buying.
    /// </summary>
    private List<C_LimitShopItem> controlList;
    private int remainsTime;

    public SimpleJSON.JSONNode itemsData;

    /// <summary>
    /// "tag" of the last reply; "2" marks a purchase reply.
    /// </summary>
    private string phpRequestType;

    public void init()
    {
        controlList = new List<C_LimitShopItem>();

        EventCenter.instance().asyn_add(this, "Php_38_24");
        GetItemsData();
    }

    public void Destroy()
    {
        EventCenter.instance().remove(this, "Php_38_24");
    }

    private void GetItemsData()
    {
        SimpleJSON.JSONNode sfsObj = new SimpleJSON.JSONClass();
        sfsObj["code"] = "38-24";
        // Empty data asks for the listing rather than a purchase.
        sfsObj["data"] = "";

        _root.NetProxyInc.send_to_socket_php(sfsObj);
    }

    private void Php_38_24(EventData e)
    {

        SimpleJSON.JSONNode _phpInfo = (e.Data as SimpleJSON.JSONNode)["content"];
        SetDataAndViewInfo(_phpInfo);
        SimpleJSON.JSONArray shopList = _phpInfo["shoplist"] as SimpleJSON.JSONArray;
        if(phpRequestType == "2")
        {
            // Purchase replies update the current rows in place instead of recreating them.
            RefreshItems(shopList);
            itemsData= _phpInfo["rewards"];
            _root.RefreshPurse(_phpInfo["purse"]);
            ShowRewardwindow();
        }
        else
        {
            StartCoroutine(SetItems(shopList));
        }
    }

	private void ShowRewardwindow()
	{
		RewardData reward = new RewardData();
        reward.init(_root, itemsData);
        Transform tempMc = Instantiate(Viewer.RewardMC) as Transform;
        tempMc.parent = Viewer.transform;
        tempMc.localPosition = Vector3.zero;
        tempMc.localScale = Vector3.one;
        C_RewardWindow rewardControl = new C_RewardWindow();
        _root.MVCManagerInc.add_control("C_RewardWindow", rewardControl);
        rewardControl.Build(tempMc.gameObject, transform);
        rewardControl.Modeler.setInfo(reward);
	}

    private IEnumerator SetItems(SimpleJSON.JSONArray itemInfo)
    {
        // Old rows go first so the grid holds only this listing.
        ClearControllerList();
        int len = itemInfo.Count;
        Transform parentOfItems = Viewer.grid.transform;
        for (int i = 0; i < len; i++)
        {
            Transform itemTransform = Instantiate(Viewer.item) as Transform;
            itemTransform.parent = parentOfItems;
            itemTransform.localPosition = Vector3.zero;
            itemTransform.localScale = Vector3.one; 
            C_LimitShopItem tempItemControl = new C_LimitShopItem();
            tempItemControl.Build(itemTransform.gameObject, transform);
            // i becomes the row's buy index, later sent back to the server.
            tempItemControl.Modeler.setInfo(itemInfo[i],i);
            controlList.Add(tempItemControl);
        }
        Viewer.grid.Reposition();
        // ResetPosition waits until the end of the frame so it runs after the grid has been
        // repositioned.
        yield return new WaitForEndOfFrame();
        Viewer.scrollView.ResetPosition();
    }

    private void ClearControllerList()
    {
        int len = controlList.Count;
        ControlBase controlItem;
        for (int i = 0; i < len; i++)
        {
            controlItem = controlList[i];
            controlItem.Destroy();
        }
        controlList.Clear();
        // DetachChildren only unparents the old row objects from the grid.
        Viewer.grid.transform.DetachChildren();
    }

    private void RemainCountTime()
    {
        if (remainsTime <= 0)
        {
            Viewer.restTime.text = _root.getLanguageByCode(10257);
            CancelInvoke("RemainCountTime");
            return;
        }
        else
        {
            // Seconds are added to DateTime's zero value and read back as parts; 90061 gives
            // DayOfYear 2, so 1 day, 1 hour, 1 minute and 1 second. Days are correct below 365.
            System.DateTime zeroTime = new System.DateTime();
            System.DateTime time = zeroTime.AddSeconds(remainsTime);
            Viewer.restTime.text = time.DayOfYear-1 + _root.getLanguageByCode(10258)
                                   + time.Hour  + _root.getLanguageByCode(10259)
                                   + time.Minute + _root.getLanguageByCode(10260)
                                   + time.Second + _root.getLanguageByCode(10261);
            remainsTime -= 1;
        }
    }

    private void SetActivityStartEndTime(long startTime, long endTime)
    {
        // Unix seconds shifted by a fixed 8 hours. The end is shown one second early, so an end at
        // exactly 00:00 appears as 23:59 of the previous day.
        DateTime startTimeForSet = new DateTime(1970,1,1,0,0,0,0).AddSeconds(startTime+(8*3600));
        DateTime endTimeForSet = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(endTime+(8*3600)-1); 
        string startTimeString = startTimeForSet.ToString("yyyy-MM-dd HH:mm");
        string endTimeString = endTimeForSet.ToString("yyyy-MM-dd HH:mm");
        Viewer.time.text = startTimeString + " ~ " + endTimeString;
    }

    public void RefreshItems(SimpleJSON.JSONArray _info)
    {
        // Expects the reply list to hold at least as many entries as there are rows, in the same
        // order.
        for (int i = 0; i < controlList.Count; i++)
        {
            controlList[i].Modeler.setInfo(_info[i], i);
        }
    }

    private void SetDataAndViewInfo(SimpleJSON.JSONNode _phpInfo)
    {
        // long.Parse throws FormatException if these fields are not plain integers.
        long startTime = long.Parse(_phpInfo["starttime"]);
        long endTime = long.Parse(_phpInfo["endtime"]);
        SetActivityStartEndTime(startTime, endTime);
        remainsTime = int.Parse(_phpInfo["remaintime"]);
        // The countdown starts only for a positive time and is never stacked.
        if (remainsTime > 0 && !IsInvoking("RemainCountTime"))
        {
            InvokeRepeating("RemainCountTime", 0, 1);
        }
        phpRequestType = _phpInfo["tag"];
    }
}
