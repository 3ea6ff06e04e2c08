/*
 * Holds only a link to its C_PKDescription controller; no behaviour.
 */
using UnityEngine;

public class M_PKDescription : ModelBase
{
    public C_PKDescription Controler;
}
