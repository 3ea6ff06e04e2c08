using UnityEngine;

public class M_Shop : ModelBase
{
    public C_Shop Controler;

    private int shopId;
    private int count;

    /// <summary>
    /// 购买数量框确定后调用：商品 id 与数量。购买请求的协议号不在本代码里，这里只记下要买的商品和数量
    /// </summary>
    public void buy_prop(int _shopId, int _count)
    {
        shopId = _shopId;
        count = _count;
    }
}
