/*
 * Builds one row of the camp battle reward list: a rank label, and one icon per comma-separated
 * reward entry.
 */
using UnityEngine;
using SimpleJSON;

public class M_CampBattleRewardItem : ModelBase 
{
	public V_CampBattleRewardItem Viewer;
	public C_CampBattleRewardItem Controler;

	public void setInfo(JSONNode jsonInfo)
	{
		string ranking = jsonInfo["rankblock"];
		// The localized template's $X$ placeholder is replaced by the rankblock value.
		Viewer.Ranking.text = _root.getLanguageByCode(10084).Replace("$X$", ranking);
		string rewardData = jsonInfo["rewarddata"];
		
		setRewardItem(rewardData);
	}
	
	public void setRewardItem(string rewardData)
	{
		// Each comma-separated part becomes one icon; an empty string still yields one part.
		string[] rewardDatas = rewardData.Split(',');
		
		foreach(string item in rewardDatas)
		{
			var rewardIconItem = Instantiate(Viewer.IconItem) as Transform;
			rewardIconItem.parent = Viewer.Grid.transform;
			rewardIconItem.localPosition = Vector3.zero;
			rewardIconItem.localScale = Vector3.one;
			C_CommonIcon c = new C_CommonIcon();
			c.Build(rewardIconItem.gameObject, transform);
			c.Modeler.setRewardInfo(item);
		}
		Viewer.Grid.Reposition();
	}
}
