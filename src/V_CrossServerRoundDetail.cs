using UnityEngine;

/// <summary>
/// Holds serialized references only; the prefab sets how many entries seeFight has.
/// </summary>
public class V_CrossServerRoundDetail : UnityEngine.MonoBehaviour
{
	public MVCEventTrigger[] seeFight;
	public MVCEventTrigger closeBtn;
}
