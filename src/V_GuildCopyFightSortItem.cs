/*
 * One row of the fight order list, holding rank, player details and an icon. Awake fills DragItem
 * from this object when no reference was assigned.
 */
using UnityEngine;

public class V_GuildCopyFightSortItem : MonoBehaviour
{
    public UILabel SortValue;
    public UILabel PlayerName;
    public UILabel GuildName;
    public UILabel PlayerFight;
    public UILabel PlayerLevel;
    public UISprite PlayerIcon;

    public GuildCopyFightSortDragOrDropItem DragItem;

    private void Awake() 
    {
        // A reference already set in the inspector is kept as is.
        if (null == DragItem)
        {
            DragItem = gameObject.GetComponent<GuildCopyFightSortDragOrDropItem>();
        }
    }
}
