/*
 * Fills one reward row: a heading made from the tier title plus a fixed localized suffix, then one
 * icon per comma-separated entry in the reward string, laid out in a grid.
 */
using UnityEngine;

public class M_PKRewardsItem : ModelBase
{
    public V_PKRewardsItem Viewer;
    public C_PKRewardsItem Controler;

    public void init()
    {
    }
    
    public void Destroy(){
    }

    public void setInfo(string _title,string _rewarddata){
        int level = _root.UserInfo["level"].AsInt;
        Viewer.RewardType.text = _title + _root.getLanguageByCode(10409);
        // An empty reward string still splits into a single empty entry, so one icon is created
        // for it.
        string[] rewards = _rewarddata.Split(new char[]{','});
        
        int length = rewards.Length;
        for(int i = 0; i < length; i ++){
            string itemInfo = rewards[i];
            Transform temp = Instantiate(Viewer.Item) as Transform;
            temp.name = "item" + i;
            temp.parent = Viewer.ItemGrid.transform;
            temp.localPosition = Vector3.zero;
            temp.localScale = Vector3.one;
            C_CommonIcon iconControl = new C_CommonIcon();
            iconControl.Build(temp.gameObject, this.transform);
            iconControl.Modeler.setRewardInfo(itemInfo);
        }
        Viewer.ItemGrid.Reposition();
        Viewer.scrollview.ResetPosition();
    }
}
