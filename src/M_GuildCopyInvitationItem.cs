/*
 * Writes one player's name, level, guild name, fighting strength and gender-based icon from the
 * userinfo node into the row's labels and sprite.
 */
using UnityEngine;
using SimpleJSON;

public class M_GuildCopyInvitationItem : ModelBase
{
    public C_GuildCopyInvitationItem Controler;
    public V_GuildCopyInvitationItem Viewer;

    /// <summary>
    /// 一名玩家，读法同队伍成员（userinfo 的昵称、等级、帮派名、战力、性别）。邀请、雇佣的请求不在本代码里，按钮不接
    /// </summary>
    public void setInfo(JSONNode data)
    {
        JSONNode info = data["userinfo"];
        Viewer.PlayerName.text = info["nickname"];
        Viewer.PlayerLevel.text = info["level"];
        // The guild name comes from a node nested two levels below userinfo.
        Viewer.GuildName.text = info["teaminfo"]["name"];
        Viewer.PlayerFight.text = info["strength"];
        Viewer.PlayerIcon.spriteName = HeroUtil.getUserIconSpriteName(info["gender"].AsInt);
    }
}
