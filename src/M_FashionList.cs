/*
 * Stores the choosable fashions and the one to replace; the same list object is kept, so later
 * changes to it show here.
 */
using System.Collections.Generic;
using UnityEngine;

public class M_FashionList : ModelBase
{
    public C_FashionList Controler;

    private List<FashionData> fashionDataList;
    private FashionData fashionData;

    /// <summary>
    /// 可选的时装与要更换的那件（新增时为 null）
    /// </summary>
    public void setFashionListInfo(ref List<FashionData> _list, FashionData _current)
    {
        fashionDataList = _list;
        fashionData = _current;
    }
}
