/*
 * Inspector references for an item tips popup: close button, icon, background, texts, atlases and
 * suit effect.
 */
using UnityEngine;

public class V_PropItemTips : MonoBehaviour
{
	public MVCEventTrigger CloseBtn;

	public UISprite Icon;
	public UISprite IconBg;
	public UILabel Intro;
	public UILabel Name;
	public UILabel Num;
	public UIAtlas[] Atlas;
	public GameObject SuitEffect;
}
