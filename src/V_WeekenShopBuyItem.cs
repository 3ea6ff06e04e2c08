/*
 * Declares no members; it adds nothing beyond MonoBehaviour itself.
 */
using UnityEngine;

public class V_WeekenShopBuyItem : MonoBehaviour
{
}
