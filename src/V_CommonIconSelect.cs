/*
 * Holds the widgets of a selectable common icon: the same sprites, labels, atlases, tag and suit
 * effect, plus choose and unchoose triggers.
 */
using UnityEngine;

public class V_CommonIconSelect : MonoBehaviour
{
	public MVCEventTrigger IconBtn;
	
	public UISprite Icon;
	public UISprite IconBg;
	public UILabel Nums;
	public UILabel Name;
	public UIAtlas[] Atlas;
	public UISprite Tag;
	
	public GameObject SuitEffect;
	public MVCEventTrigger EnChooseBtn;
	public MVCEventTrigger UnChooseBtn;

	public V_CommonIconSelect()
	{
	}
}
