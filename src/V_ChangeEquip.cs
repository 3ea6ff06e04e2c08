using UnityEngine;

public class V_ChangeEquip : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;
}
