using UnityEngine;

public class M_Generals : ModelBase
{
    public C_Generals Controler;
    public V_Generals Viewer;
}
