using UnityEngine;

public class V_CrossServerFightReoprt : UnityEngine.MonoBehaviour
{
	public MVCEventTrigger CloseBtn;
	public MVCEventTrigger AllReport;
	public MVCEventTrigger OwnerReport;
	public UIGrid ReportListGrid;
	public Transform FightItem;
	public UIScrollView ReportScrollView;
}
