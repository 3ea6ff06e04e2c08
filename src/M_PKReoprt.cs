/*
 * Shows a scrollable list of championship fight reports with two tabs: all reports ("34-5") and
 * the player's own ("34-6"). Each tab click changes reportType, restyles the tabs and sends the
 * matching request. Each reply handler fills the list only if its type matches the current tab, so
 * a late reply for the other tab is ignored. The list items are pooled in cList and reused across
 * refreshes.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class M_PKReoprt  : ModelBase {
    
    public V_PKReoprt Viewer;
    public C_PKReoprt Controler;

    /// <summary>
    /// Looked up on first use in DragFinished and cached after that.
    /// </summary>
    protected UIPanel mPanel;

    /// <summary>
    /// typeValue, detailPage and jumpType are passed unchanged to every item's setInfo. Values set
    /// through setTypeValue or setPage reach only items filled after that call.
    /// </summary>
    int typeValue;
    /// <summary>
    /// Pool of item controllers, in the same order as the rows they display.
    /// </summary>
    List<C_PKFightItem> cList;

    /// <summary>
    /// 0 means the all-reports tab, 1 means own reports. Replies are filtered against this value.
    /// </summary>
    int reportType;
    int detailPage;
    int jumpType;
    
    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
        Viewer.AllReport.onClick.Add(new EventDelegate(this, "on_AllReport_click", new EventData(this, null)));
        Viewer.OwnerReport.onClick.Add(new EventDelegate(this, "on_OwnerReport_click", new EventData(this, null)));
        
        EventCenter.instance().asyn_add(this, "Php_34_5");
        EventCenter.instance().asyn_add(this, "Php_34_6");
        
        cList = new List<C_PKFightItem>();
        
        allReportRequest();
    }

    /// <summary>
    /// Gets the panel's clip region and the content bounds. If the content's bottom does not reach
    /// below the clip's bottom edge, or its top does not reach above the top edge, the scroll view
    /// is snapped back. A clip size of zero is replaced by the full screen size.
    /// </summary>
    private void DragFinished(){
        if (mPanel == null)
        mPanel = Viewer.ReportScrollView.transform.GetComponent("UIPanel") as UIPanel;
        Vector4 clip = mPanel.finalClipRegion;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(Viewer.ReportScrollView.transform, Viewer.ReportScrollView.transform);

        float hx = (clip.z == 0f) ? Screen.width : clip.z * 0.5f;
        float hy = (clip.w == 0f) ? Screen.height : clip.w * 0.5f;

        if (b.min.y < clip.y - hy)
        {
        }
        else
        {
            Viewer.ReportScrollView.ResetPosition();
        }

        if (b.max.y > clip.y + hy)
        {
        }else
        {
            Viewer.ReportScrollView.ResetPosition();
        }
    }

    public void on_CloseBtn_click(EventData e){
        _root.MVCManagerInc.del_control("C_PKReoprt");
    }

    /// <summary>
    /// Restyles the tabs and disables the collider of the active tab, so it can't be clicked again
    /// while it is selected.
    /// </summary>
    public void on_AllReport_click(EventData e){
        reportType = 0;
        (Viewer.AllReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ban_028";
        (Viewer.OwnerReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ban_027";
        (Viewer.AllReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = false;
        (Viewer.OwnerReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = true;
        Viewer.ReportScrollView.ResetPosition();
        allReportRequest();
    }

    public void on_OwnerReport_click(EventData e){
        reportType = 1;
        (Viewer.OwnerReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ban_028";
        (Viewer.AllReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ban_027";
        (Viewer.OwnerReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = false;
        (Viewer.AllReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = true;
        Viewer.ReportScrollView.ResetPosition();
        ownReportRequest();
    }

    /// <summary>
    /// Does the same as on_OwnerReport_click but takes no event, so other code can switch to the
    /// own-reports tab directly.
    /// </summary>
    public void ownerReport(){
        reportType = 1;
        (Viewer.OwnerReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ban_028";
        (Viewer.AllReport.transform.GetComponent("UISprite") as UISprite).spriteName = "ban_027";
        (Viewer.OwnerReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = false;
        (Viewer.AllReport.transform.GetComponent("BoxCollider") as BoxCollider).enabled = true;
        Viewer.ReportScrollView.ResetPosition();
        ownReportRequest();
    }

    public void allReportRequest(){
        JSONNode content = new JSONClass();
      content["code"] = "34-5";
      content["data"] = string.Empty;
            _root.NetProxyInc.send_to_socket_php(content,true);
    }

    public void ownReportRequest(){
        JSONNode content = new JSONClass();
      content["code"] = "34-6";
      content["data"] = string.Empty;
      _root.NetProxyInc.send_to_socket_php(content,true);
    }

    /// <summary>
    /// The "34-5" event is also handled by the prepare screen, so this handler checks the tab
    /// before using the list.
    /// </summary>
    public void Php_34_5(EventData e){
        JSONNode node = e.Data as JSONNode;
        JSONNode content = node["content"];
        JSONArray reportList = content["fightlist"] as JSONArray;
        if(reportType == 0){
            setReportList(reportList);
        }
    }

    public void Php_34_6(EventData e){
        JSONNode node = e.Data as JSONNode;
        JSONNode content = node["content"];
        JSONArray reportList = content["fightlist"] as JSONArray;
        if(reportType == 1){
            setReportList(reportList);
        }
    }

    public void Destroy(){
        EventCenter.instance().remove(this, "Php_34_5");
        EventCenter.instance().remove(this, "Php_34_6");
    }

    /// <summary>
    /// First removes every "final32" entry in place. Next it fills the existing items, builds new
    /// ones for any extra rows, and hides the items left over.
    /// </summary>
    public void setReportList(JSONArray _list){
        for(int i = 0; i < _list.Count; i ++){
            JSONNode tempNode = _list[i];
            string race = tempNode["race"];
            if(race == "final32"){
                _list.Remove(tempNode);
                // Removing an entry shifts the next one into index i, so i steps back to check
                // that index again. Example: [final32, final16] removes index 0, and then final16
                // is checked at index 0.
                i --;
            }
        }
        
        Transform temp;
        Transform parent = Viewer.ReportListGrid.transform;
        C_PKFightItem ctrl = null;
        // The pool size is taken before any items are added. Example: with 5 pooled items and 3
        // rows, items 0 to 2 are updated and items 3 and 4 are hidden. Newly built items are never
        // hidden.
        int cLength = cList.Count;
        for(int i = 0; i < _list.Count; i++){
            if(i < cLength){
                JSONNode reportInfo = _list[i];
                ctrl = cList[i];
                ctrl.setViewActive(true);
                ctrl.Modeler.setInfo(reportInfo,typeValue,reportType,detailPage,jumpType);
            }else{
                JSONNode reportInfo = _list[i];
                temp = Instantiate(Viewer.FightItem) as Transform;
                temp.name = "item" + i;
                temp.parent = parent;
                temp.localPosition = Vector3.zero;
                temp.localScale = Vector3.one;
                ctrl = new C_PKFightItem();
                cList.Add(ctrl);
                ctrl.Build(temp.gameObject, this.transform);
                ctrl.Modeler.setInfo(reportInfo, typeValue,reportType,detailPage,jumpType);
            }
        }
        for(int i = _list.Count; i < cLength; i ++){
            ctrl = cList[i];
            ctrl.setViewActive(false);
        }
        Viewer.ReportListGrid.Reposition();
        Viewer.ReportScrollView.ResetPosition();
    }

    /// <summary>
    /// Destroys each pooled item's game object and empties the pool.
    /// </summary>
    private void ClearItem(){
        for(int i = 0; i < cList.Count; i++){
            Destroy(cList[i].Viewer.gameObject);
        }
        cList.Clear();
    }

    public void setTypeValue(int _value,int _jumpType){
        typeValue = _value;
        jumpType = _jumpType;
    }

    public void setPage(int _page){
        detailPage = _page;
    }
}
