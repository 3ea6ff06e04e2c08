/*
 * Shows one reward tier: the title plus the suffix text, then one common icon for each
 * comma-separated piece of the reward string, laid out after all icons are added.
 */
using UnityEngine;

public class M_CrossServerRewardItem : ModelBase {
	public V_CrossServerRewardItem Viewer;
    public C_CrossServerRewardItem Controler;
	public M_CrossServerRewardItem () {
	}
	#region 消息处理函数
	public void init()
	{
	}
    #endregion
	
	#region Destroy
	public void Destroy()
	{
        EventCenter.instance().remove(this, "Php_34_1");
	}
	#endregion
    //段位，奖励详细    
    public void setInfo(string _title,string _rewarddata)
    {
        int lv = _root.UserInfo["level"].AsInt;
        Viewer.RewardType.text = _title+_root.getLanguageByCode(10409);

        // Splits on commas, so "a,b,c" gives three icons; an empty string still gives one element,
        // and so one icon.
        string[] itemData = _rewarddata.Split(",".ToCharArray()[0]);       //获取奖励

        for (int i = 0; i <itemData.Length; i++)
        {
            string _str = itemData[i];
            Transform temp;
            //成员面板。 Grid对象
            Transform SetItem = Viewer.ItemGrid.transform;
            temp = Instantiate(Viewer.Item) as Transform;
            temp.name = "item" + i;
            temp.parent = SetItem;
            temp.localPosition = Vector3.zero;
            temp.localScale = Vector3.one;
            C_CommonIcon controler = new C_CommonIcon();
            controler.Build(temp.gameObject, this.transform);
            controler.Modeler.setRewardInfo(_str);
        }
            // Repositions once, after every icon is parented to the grid.
            Viewer.ItemGrid.Reposition();
    }
}
