/*
 * Activity page model; it holds only the controller reference.
 */
using UnityEngine;

public class M_Activity : ModelBase
{
    public C_Activity Controler;
}
