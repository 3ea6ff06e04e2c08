/*
 * setInfo copies the three strings into their labels and tints only the name label with nickColor.
 */
using UnityEngine;

/// <summary>
/// 阵营战连胜榜的一项：名字（阵营色）、等级、战力
/// </summary>
public class CampBattleWinItem : MonoBehaviour
{
    public UILabel Name;
    public UILabel Lv;
    public UILabel Rank;

    public void setInfo(string name, string lv, string rank, Color nickColor)
    {
        Name.text = name;
        Name.color = nickColor;
        Lv.text = lv;
        Rank.text = rank;
    }
}
