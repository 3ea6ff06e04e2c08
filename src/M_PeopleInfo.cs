using UnityEngine;

public class M_PeopleInfo : ModelBase
{
    public C_PeopleInfo Controler;
    public V_PeopleInfo Viewer;
}
