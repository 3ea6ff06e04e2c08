/*
 * Stores the list of fashions that can be strengthened, keeping the caller's list object.
 */
using System.Collections.Generic;
using UnityEngine;

public class M_FashionStrength : ModelBase
{
    public C_FashionStrength Controler;

    private List<FashionData> fashionDataList;

    /// <summary>
    /// 可强化的时装
    /// </summary>
    public void setStrengthInfo(ref List<FashionData> _list)
    {
        fashionDataList = _list;
    }
}
