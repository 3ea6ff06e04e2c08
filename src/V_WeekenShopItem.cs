/*
 * Declares no members of its own beyond those MonoBehaviour provides.
 */
using UnityEngine;

public class V_WeekenShopItem : MonoBehaviour
{
}
