/*
 * Tracks the selected gift bags so that a new choice can first clear all earlier ones.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 可选礼包（多选一）：记着选中的项，选新的一项前先取消其余的
/// </summary>
public class M_ChooseInReward : ModelBase
{
    private List<ChooseBag> selectedBags = new List<ChooseBag>();

    public void unActiveOtherBtn()
    {
        for (int i = 0; i < selectedBags.Count; i++)
        {
            selectedBags[i].setIsSelected(false);
        }
        selectedBags.Clear();
    }

    public void addChBagSelectState(ChooseBag chBag)
    {
        // Duplicates are allowed; a bag added twice needs two removals to drop it.
        selectedBags.Add(chBag);
    }

    public void removeChBagSelectState(ChooseBag chBag)
    {
        selectedBags.Remove(chBag);
    }
}
