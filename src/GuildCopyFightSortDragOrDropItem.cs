/*
 * Drag item for the fight order list that swaps places with the item it is dropped on.
 */
using UnityEngine;

/// <summary>
/// 出战顺序的拖动项（同 LineupDrop）：放到另一项上时两项交换位置，否则回到原位
/// </summary>
public class GuildCopyFightSortDragOrDropItem : UIDragDropItem
{
    private Vector3 lastPosition;

    protected override void OnDragDropStart()
    {
        // Saved before dragging, so the item's slot is known when it is released.
        lastPosition = transform.localPosition;
        base.OnDragDropStart();
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        base.OnDragDropRelease(surface);
        GuildCopyFightSortDragOrDropItem target = surface == null ? null : surface.GetComponent<GuildCopyFightSortDragOrDropItem>();
        // Dropping onto nothing, onto a non-sort object or onto itself returns the item to its
        // saved slot.
        if (target != null && target != this)
        {
            transform.localPosition = target.transform.localPosition;
            target.transform.localPosition = lastPosition;
        }
        else
        {
            transform.localPosition = lastPosition;
        }
    }
}
