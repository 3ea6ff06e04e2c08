/*
 * Stores one battle report node and four integer parameters passed in by the caller. Each setInfo
 * call replaces all five together.
 */
using UnityEngine;
using SimpleJSON;

public class M_PKFightItem : ModelBase
{
    public C_PKFightItem Controler;

    private JSONNode reportInfo;
    private int typeValue;
    private int reportType;
    private int detailPage;
    private int jumpType;

    /// <summary>
    /// 一条战报与比武战报界面的跳转参数，照给的记下
    /// </summary>
    public void setInfo(JSONNode _reportInfo, int _typeValue, int _reportType, int _detailPage, int _jumpType)
    {
        reportInfo = _reportInfo;
        typeValue = _typeValue;
        reportType = _reportType;
        detailPage = _detailPage;
        jumpType = _jumpType;
    }
}
