/*
 * Stores the id of the pet to display, given through setLookPetInfo.
 */
using UnityEngine;

public class M_PetDetailInfo : ModelBase
{
    public C_PetDetailInfo Controler;

    private int petId;

    /// <summary>
    /// 要查看的神器（宠物）样本 id
    /// </summary>
    public void setLookPetInfo(int _petId)
    {
        petId = _petId;
    }
}
