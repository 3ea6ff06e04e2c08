/*
 * Game menu model; it holds only the controller reference.
 */
using UnityEngine;

public class M_GameMenu : ModelBase
{
    public C_GameMenu Controler;
}
