using UnityEngine;

public class V_CrossServerFightDescription : UnityEngine.MonoBehaviour
{
	public MVCEventTrigger closeBtn;
}
