using UnityEngine;

public class V_CampBattleRewardItem : MonoBehaviour
{
	public UILabel Ranking;
	public UIGrid Grid;
	public Transform IconItem;
}
