/*
 * Holds only a link to its C_PKSilverPool controller; no behaviour.
 */
using UnityEngine;

public class M_PKSilverPool : ModelBase
{
    public C_PKSilverPool Controler;
}
