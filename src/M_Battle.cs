/*
 * Battle model with its controller reference; replay has an empty body.
 */
using UnityEngine;

public class M_Battle : ModelBase
{
    public C_Battle Controler;

    /// <summary>
    /// 结算界面的“回放”：播放战斗的场景不在本代码里，这里没有可做的
    /// </summary>
    public void replay()
    {
    }
}
