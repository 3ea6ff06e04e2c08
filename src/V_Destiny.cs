using UnityEngine;

/// <summary>
/// Declares nothing, so there are no fields to assign and no behaviour.
/// </summary>
public class V_Destiny : MonoBehaviour
{
}
