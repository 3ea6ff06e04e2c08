using UnityEngine;

/// <summary>
/// ChampionPic, ChampionNameLevel and MarkT are separate arrays whose lengths come from the prefab,
/// not from code.
/// </summary>
public class V_PKPrepare : MonoBehaviour
{
	public MVCEventTrigger ReturnBtn;
	public MVCEventTrigger PKExplainBtn;
	public MVCEventTrigger PKSilverPoolBtn;
	public MVCEventTrigger PKRewardsBtn;
	public MVCEventTrigger EnteringBtn;
	public UILabel OpenTime;
	public UILabel CompeteLeftOpenTime;
	public UITexture[] ChampionPic;
	public UILabel[] ChampionNameLevel;
	public Transform[] MarkT;
	public UILabel Strength;
	public UILabel Copper;
	public UILabel Gold;
}
