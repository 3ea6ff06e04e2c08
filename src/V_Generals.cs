/*
 * Holds inspector references for the generals screen. TabButton groups one tab's button,
 * background, label and trigger, and V_Generals gathers the tabs, action buttons, grids, item
 * templates and scroll view.
 */
using UnityEngine;

public class TabButton : MonoBehaviour {
	public UIButton button;
	public UISprite bgSprite;
	public UILabel  text;
	public MVCEventTrigger eventTrigger;
}

public class V_Generals : MonoBehaviour
{
	public MVCEventTrigger GeneralsBtn;
	public MVCEventTrigger GeneralsSoulBtn;
	public MVCEventTrigger EnLargeTeamBtn;
	public MVCEventTrigger SellBtn;
	public UILabel GeneralsNum;
	public GameObject ScrollNode; 
	public TabButton[] TabBtn;
	public GameObject CarrySign;
	public UIGrid Grid;
	public UIGrid SoulGrid; 
	public Transform GeneralsItem; 
	public Transform SoulItem; 
	public Transform TipsPanel;
	public Transform CombineReward;   // 武将合成预览
	public UIScrollView Scroll;
}
