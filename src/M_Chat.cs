/*
 * Chat model that stores the tab, target and flag passed through setTabTemp.
 */
using UnityEngine;

public class M_Chat : ModelBase
{
    public C_Chat Controler;

    private int tab;
    private string target;
    private bool flag;

    /// <summary>
    /// 打开时切到的页签（公会副本传 2）、对象名与标记，照调用者给的记下
    /// </summary>
    public void setTabTemp(int _tab, string _target, bool _flag)
    {
        tab = _tab;
        target = _target;
        flag = _flag;
    }
}
