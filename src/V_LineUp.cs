using UnityEngine;
using SimpleJSON;

public class V_LineUp : MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	
	public Transform LineupDragItem;

	/// <summary>
	/// Needs at least six slots, since M_LineUp indexes 0 to 5.
	/// </summary>
	public Transform[] HeroLineupObj;
	
	public Transform DragParentPanel;

	public UISprite Bg;

	public GameObject SquadBg;

	public GameObject CopyBg;

}
