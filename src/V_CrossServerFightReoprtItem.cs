using UnityEngine;

public class V_CrossServerFightReoprtItem : UnityEngine.MonoBehaviour
{
	public UILabel NameLeft;
	public UILabel NameRight;
	public Transform WinLeftT;
	public Transform WinRightT;
	public Transform LoseLeftT;
	public Transform LoseRightT;
	public UISprite HeadLeft;
	public UISprite HeadRight;
	public UILabel FightNum;
	public MVCEventTrigger SeeFightProgress;
}
