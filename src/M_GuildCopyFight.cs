/*
 * Guild copy battle model that keeps the reply's content and opens the guild fight report from the
 * battle info button.
 */
using UnityEngine;
using SimpleJSON;

public class M_GuildCopyFight : ModelBase
{
    public C_GuildCopyFight Controler;
    public V_GuildCopyFight Viewer;

    private JSONNode Info;

    /// <summary>
    /// 43-15 回包；战斗的播放不在本代码里，“查看战报”按胜利 / 失败界面的做法打开帮派战报
    /// </summary>
    public void init(JSONNode _json)
    {
        Info = _json["content"];
        Viewer.BattleInfoBtn.onClick.Add(new EventDelegate(this, "on_battleinfo_click", new EventData(this, null)));
    }

    private void on_battleinfo_click()
    {
        C_GuildFightReport ctrl = new C_GuildFightReport();
        ctrl.Build(Viewer.transform, Info, true);
        // Registering calls the no-argument Build after the three-argument one above.
        _root.MVCManagerInc.add_control("C_GuildFightReport", ctrl);
    }
}
