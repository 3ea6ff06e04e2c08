using UnityEngine;

public class M_RankingWindow : ModelBase
{
    public C_RankingWindow Controler;

    private bool view;
    private int rankingType;

    /// <summary>
    /// 是否显示（帮派列表传 true）
    /// </summary>
    public void setView(bool _view)
    {
        view = _view;
    }

    /// <summary>
    /// 排行种类（帮派列表传 3 = 帮派排行）
    /// </summary>
    public void setRankingType(int _type)
    {
        rankingType = _type;
    }
}
