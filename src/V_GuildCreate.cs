/*
 * References for the guild creation and browse screen. It has back and more buttons, a row
 * template in a scroll view whose UIWrapContent reuses a fixed set of rows while scrolling, and
 * search and ranking controls. A creation block holds a name input and confirm, gold and coin
 * create buttons, plus a close button.
 */
using UnityEngine;

public class V_GuildCreate : MonoBehaviour
{
    public MVCEventTrigger					BackBtn;
    public MVCEventTrigger                  MoreBtn;

    public Transform                        GuildCreateItem;
    public UIScrollView                     ScrollView;
    public UIWrapContent                    Wrap;

	public UIInput							SearchInput;
	public MVCEventTrigger					SearchBtn;
    public MVCEventTrigger					RankingBtn;

    public GameObject                       CreateObj;
	public MVCEventTrigger					CreateBtn;	
	public UIInput							GuildInputName;

    public MVCEventTrigger                  GoldCreateBtn;
	public MVCEventTrigger	                CoinCreateBtn;

	public MVCEventTrigger				    CloseBtn;
	
}
