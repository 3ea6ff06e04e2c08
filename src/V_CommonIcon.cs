/*
 * Holds the inspector-assigned widgets of a common icon: button, sprites, labels, atlases, tag and
 * suit effect.
 */
using UnityEngine;

public class V_CommonIcon : MonoBehaviour
{
	public MVCEventTrigger IconBtn;
	public UISprite Icon;
	public UISprite IconBg;
	public UILabel Nums;
	public UILabel Name;
	public UIAtlas[] Atlas;
	public UISprite Tag;
	public GameObject SuitEffect;

	public V_CommonIcon()
	{
	}
	
	
}
