/*
 * One guild list row with an action button and its label, plus labels for level, name, rank,
 * notice, members, power and leader.
 */
using UnityEngine;

public class V_GuildCreateItem : MonoBehaviour
{
    public MVCEventTrigger Btn;

    public UILabel BtnLabel;
    public UILabel Level;
    public UILabel Name;
    public UILabel Ranking;
    public UILabel Notice;
    public UILabel Members;
    public UILabel Power;
    public UILabel LeaderName;
    public UILabel LeaderLevel;
}
