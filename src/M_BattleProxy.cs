/*
 * Battle proxy model that records where a battle view was opened from, forwards battle requests to
 * the socket unchanged and keeps battle data from 41-4 replies.
 */
using UnityEngine;
using SimpleJSON;

public class M_BattleProxy : ModelBase
{
    public C_BattleProxy Controler;

    /// <summary>
    /// 最近一次看战斗的请求（code、data、currentpage、jumpType），跨服战结算界面读它
    /// </summary>
    public JSONNode SelectPointData;

    private int clickType;
    private JSONNode battleData;

    /// <summary>
    /// 记下从哪个界面点的看战斗（typevalue），战斗结束后按它回到那个界面
    /// </summary>
    public void setClickType(JSONNode data)
    {
        // A missing typevalue reads as 0.
        clickType = data["typevalue"].AsInt;
    }

    public int getClickType()
    {
        return clickType;
    }

    /// <summary>
    /// 请求战斗数据：记下请求，按给的原样发出（47-9 跨服战回放、11-6 帮派回放）
    /// </summary>
    public void get_data(JSONNode req)
    {
        SelectPointData = req;
        _root.NetProxyInc.send_to_socket_php(req, true);
    }

    /// <summary>
    /// 阵营战 41-4 回包里带的战斗数据
    /// </summary>
    public void analyBattleData_Php_41_4(EventData e)
    {
        // Becomes null when the payload is not a JSONNode.
        battleData = e.Data as JSONNode;
    }
}
