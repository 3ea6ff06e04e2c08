using UnityEngine;

public class M_Arena : ModelBase
{
    public C_Arena Controler;

    private int shopId;
    private int count;

    /// <summary>
    /// 兑换数量框确定后调用：兑换项 id 与数量。兑换请求的协议号不在本代码里，这里只记下要兑换的项和数量
    /// </summary>
    public void getExchangeProp(int _shopId, int _count)
    {
        shopId = _shopId;
        count = _count;
    }
}
