/*
 * Lists the cross-server reward tiers from a JSON node given to SetRewardInfo. init must run first
 * to allocate the title array, and SetRewardInfo must come before SetItemData. SetItemData makes
 * one row per child of the node. getString maps each row index to a fixed key and fills that
 * index's title, which the row then shows.
 */
using UnityEngine;

public class M_CrossServerReward : ModelBase {
	public V_CrossServerReward Viewer;
    public C_CrossServerReward Controler;

    string[] titles;
    SimpleJSON.JSONNode rewardInfo;
	public M_CrossServerReward () {
	}
	#region 消息处理函数
	public void init()
	{
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
        // Nine slots, one for each index getString handles (0 to 8).
        titles = new string[9];
	}

    public void SetItemData()
    {
        Transform temp;
        //排位赛。 Grid对象
        Transform SetItem = Viewer.RewardsListGrid.transform;
        // The row count comes from the node's child count, but each row's key comes from
        // getString's fixed table. With 7 children, the rows are final01, final02, final04,
        // final08, final16, final32 and guess, in that order.
        for (var i = 0; i < rewardInfo.Count; i++)
        {
            temp = Instantiate(Viewer.RewardsItem) as Transform;
            temp.name = "item" + i;
            temp.parent = SetItem;
            temp.localPosition = Vector3.zero;
            temp.localScale = Vector3.one;
            C_CrossServerRewardItem controler = new C_CrossServerRewardItem();
            controler.Build(temp.gameObject, this.transform);
            // getString must run before titles[i] is read, because it is what fills titles[i].
            string _rewardData = getString(i);
            controler.Modeler.setInfo(titles[i] ,_rewardData);
        }
        Viewer.RewardsListGrid.Reposition();     //重置UIgrid
        Viewer.scrollView.ResetPosition();//重置UIScrollView
    }

    public void on_CloseBtn_click(EventData e) {
        _root.MVCManagerInc.del_control("C_CrossServerReward");
    }
	#endregion
	#region Destroy
	public void Destroy()
	{
		EventCenter.instance().remove(this, "Php_34_1");
	}
    #endregion

    #region 根据gridview的点击号获取返回对应的数据
    /// <summary>
    /// Indexes 7 and 8 both map to finalall; any other index outside 0 to 8 returns an empty string
    /// and sets no title.
    /// </summary>
    public string getString(int _index)
    {
        string _str = string.Empty;
        switch (_index)
        {
            case 0: _str = rewardInfo["final01"];
                titles[0] = _root.getLanguageByCode(10401);
                break;
            case 1: _str = rewardInfo["final02"];
                titles[1] = _root.getLanguageByCode(10402);
                break;
            case 2: _str = rewardInfo["final04"];
                titles[2] = _root.getLanguageByCode(10403);
                break;
            case 3: _str = rewardInfo["final08"];
                titles[3] = _root.getLanguageByCode(10404);
                break;
            case 4: _str = rewardInfo["final16"];
                titles[4] = _root.getLanguageByCode(10405);
                break;
            case 5: _str = rewardInfo["final32"];
                titles[5] = _root.getLanguageByCode(10406);
                break;
            case 6: _str = rewardInfo["guess"];
                titles[6] = _root.getLanguageByCode(10902);
                break;
            case 7: 
            case 8: _str = rewardInfo["finalall"];
                titles[_index] = _root.getLanguageByCode(10907);
                break;
        }
        return _str;
    }

    #endregion

    public void SetRewardInfo(SimpleJSON.JSONNode _rewardInfo)
    {
        this.rewardInfo = _rewardInfo;
    }
}
