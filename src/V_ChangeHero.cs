using UnityEngine;

public class V_ChangeHero : MonoBehaviour
{
    public MVCEventTrigger CloseBtn;
}
