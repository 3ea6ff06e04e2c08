/*
 * Shows the reward list for one match. The caller sets the match id, and optionally the parent
 * over-page model, then calls FightRewardRequest to send 47-6. Php_47_6 builds one row per
 * rewardlist entry, or shows a tip when the list is empty. Closing tells the parent to come back
 * to the top before removing this controller.
 */
using UnityEngine;

public class M_CrossServerFightReward : ModelBase {
	
	public V_CrossServerFightReward Viewer;
	public C_CrossServerFightReward Controler;
    public ModelBase parentM;
    private string match_id;

	public M_CrossServerFightReward ()
	{
	}
#region 消息处理函数
    public void init()
    {
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this,"on_CloseBtn_click", new EventData(this, null)));
        EventCenter.instance().asyn_add(this, "Php_47_6");
    }

    /// <summary>
    /// Snaps the reward scroll view back into place.
    /// </summary>
    private void DragFinished()
    {

        Viewer.rewardScrollView.ResetPosition();
    }

    public void on_CloseBtn_click(EventData e){
        //关闭自身，并启动押宝首页
        if(parentM!=null)
        {
            ((M_CrossServerFightOver)parentM).setTop();
        }
        _root.MVCManagerInc.del_control("C_CrossServerFightReward");
    }
        
    #endregion

    public void FightRewardRequest()
    {
        SimpleJSON.JSONNode _req = new SimpleJSON.JSONClass();
        _req["code"] = "47-6";
        _req["data"]["match_id"] = match_id; ;//比赛id        
        this._root.NetProxyInc.send_to_socket_php(_req, true);

    }

    public void Setmatch_id(string _match_id)
    {
        this.match_id = _match_id;
    }


    public void Php_47_6(EventData e)
	{
        SimpleJSON.JSONArray data = ((SimpleJSON.JSONNode)e.Data)["content"]["rewardlist"] as SimpleJSON.JSONArray;

        // An empty list shows the tip and returns without building rows or resetting the grid.
        if (data.Count < 1)
        {
            Viewer.tip.gameObject.SetActive(true);
            return;
        }

		Transform temp;
		//成员面板。 Grid对象
		Transform SetItem = Viewer.rewardListGrid.transform;
		for (var i = 0; i < data.Count ; i++) {
			temp = Instantiate(Viewer.rewarItem) as Transform;
			temp.name = "item"+i;
			temp.parent = SetItem;
			temp.localPosition = Vector3.zero;
			temp.localScale = Vector3.one;
			C_CrossServerFightRewardItem controler = new C_CrossServerFightRewardItem();
			controler.Build(temp.gameObject,this.transform);
            // Each row gets its own reward entry and reads match_id and race from it.
            controler.Modeler.setInfo(data[i]);
		}
		Viewer.rewardListGrid.Reposition();     //重置UIgrid
		Viewer.rewardScrollView.ResetPosition();//重置UIScrollView
	}
    public void Destroy()
    {        
		EventCenter.instance().remove(this, "Php_47_6");
    }
    public void SetNeedInfo(ModelBase _parentM)
    {
        this.parentM = _parentM;
    }
}
