/*
 * Fills one log row from a JSON record with the level, text, a gender-based icon and a formatted
 * creation time. Clicking the icon sends a CheckInfo event carrying the row's user id when it is
 * positive. setInfo must run before any click, because user_id is only set there.
 */
using System;
using SimpleJSON;
using UnityEngine;

public class M_MoveItem : ModelBase
{
    public V_MoveItem Viewer;

    public C_MoveItem Controler;
    public double _time;
    private string user_id;

    public void init()
    {
        Viewer.iconBtn.onClick.Add(new EventDelegate(this, "on_iconBtn_click", new EventData(this, null)));
    }

    public void on_iconBtn_click(EventData e)
    {
        //点击查看玩家信息
        if (int.Parse(user_id) > 0)
        {
            EventCenter.instance().asyn_send(this, "CheckInfo", user_id);
        }
    }

    public void setInfo(JSONNode itemData)
    {
        UIButton uibtn = Viewer.iconBtn.GetComponent("UIButton") as UIButton;
        

        Viewer.level.text = itemData["userinfo"]["level"] + "";

        Viewer.label.text = itemData["content"];

        user_id = itemData["userinfo"]["user_id"];

        _time = itemData["createtime"].AsDouble;

        Hero _hero;
        string heroid = itemData["userinfo"]["hero_id"];
        _hero = _root.heroService.LoadSampleById(heroid);

        Viewer.icon.spriteName = HeroUtil.getUserIconSpriteName(itemData["userinfo"]["gender"].AsInt);
        uibtn.normalSprite = HeroUtil.getUserIconSpriteName(itemData["userinfo"]["gender"].AsInt);

        // createtime is read as Unix seconds. The multiply and divide by 1000 cancel, Math.Round
        // drops fractions, and the result is shifted to local time. For example, 0 gives midnight
        // 1970-01-01 UTC in the local zone.
        DateTime createTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(Math.Round(_time * 1000 / 1000)).ToLocalTime();

        string hourStr = createTime.Hour.ToString();

        string minuteStr = createTime.Minute.ToString();
        string secondStr = createTime.Second.ToString();
        // Pads each part to two digits, so 9 becomes "09".
        if (int.Parse(hourStr) < 10)
        {
            hourStr = "0" + hourStr;
        }
        if (int.Parse(minuteStr) < 10)
        {
            minuteStr = "0" + minuteStr;
        }
        if (int.Parse(secondStr) < 10)
        {
            secondStr = "0" + secondStr;
        }

        // Year, month and day are each followed by a localized suffix, then two spaces and
        // hh:mm:ss.
        string timeStr = createTime.Year + _root.getLanguageByCode(10252) + createTime.Month + _root.getLanguageByCode(10253) + createTime.Day + _root.getLanguageByCode(10254) + "  " + hourStr + ":" + minuteStr + ":" + secondStr;

        Viewer.timeLabel.text = timeStr;
    }
}
