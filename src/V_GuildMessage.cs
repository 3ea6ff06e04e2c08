/*
 * Message board view, adding a send button, a Keepdays label, and the row template and grid that
 * list the messages.
 */
using UnityEngine;

public class V_GuildMessage : MonoBehaviour
{	
	public MVCEventTrigger				CloseBtn;			//退出
	
	public MVCEventTrigger				MessageBtn;
	
	public UIInput				   		Input;			//留言输入框
	public UILabel						LeftTimes;		//剩余留言次数
	public UILabel						Keepdays;
	
	public Transform					ItemObj;
	public UIGrid						Grid;
}
