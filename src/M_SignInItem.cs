/*
 * Model for one row of a sign-in or level reward list. setInfo records the row type (1 to 4) and
 * its day or level value, and writes the localized title with $X$ replaced by that value. For
 * types 1 to 3 it also applies the claim status, and for every type it fills the reward icons.
 * Clicking the receive button sends a request whose code and data key depend on the stored type,
 * so setInfo must run before a click.
 */
using UnityEngine;
using System;

public class M_SignInItem : ModelBase
{
	public V_SignInItem Viewer;
	public C_SignInItem Controler;

	private string status;
	private string param;
	private int itemType;
	
	public M_SignInItem()
	{

	}

	public void init()
	{
		// The receive button is optional; when it is absent, no click handler is bound.
		if(this.Viewer.ReceiveBtn != null){
			this.Viewer.ReceiveBtn.onClick.Add(new EventDelegate(this,"on_click", new EventData(this, null)));
		}
	}

	public void Destroy()
	{

	}

	public void on_click(EventData e)
	{
		SimpleJSON.JSONNode request = new SimpleJSON.JSONClass();
		// data is added as an object first, so the day or level field can be set under it.
		request.Add("data", new SimpleJSON.JSONClass());
        // Types 1 and 2 send the day and type 3 sends the level; type 4 or any other type sets no
        // code.
        switch(itemType){
			case 1:
				request["code"] = "30-3";
				request["data"]["day"] = param;
				break;
			case 2:
				request["code"] = "30-2";
				request["data"]["day"] = param;
				break;
			case 3:
				request["code"] = "31-2";
				request["data"]["level"] = param;
				break;
            default:
                break;
        }
        _root.NetProxyInc.send_to_socket_php(request, true);
	}

	public void refreshInfo(SimpleJSON.JSONNode info)
	{
		status = info["status"];
		
		// inprogress greys the row and disables the button's collider so it can't be clicked.
		// finished hides the button and shows the tag. Any other status only hides the tag.
		if(status == "inprogress"){
			Viewer.Gray.ChangeGrey();
			Viewer.Tag.SetActive(false);
			Viewer.ReceiveBtn.transform.GetComponent<BoxCollider>().enabled = false;
		}else if(status == "finished"){
			Viewer.ReceiveBtn.gameObject.SetActive(false);
			Viewer.Tag.SetActive(true);
		}else{
			Viewer.Tag.SetActive(false);
		}
	}

	public void setInfo(SimpleJSON.JSONNode info,int mtype)
	{
		itemType = mtype;

		switch(itemType){
			case 1:
				param = info["day"];
				Viewer.Name.text = _root.getLanguageByCode(10012).Replace("$X$",param);
				refreshInfo(info);
				break;
			case 2:
				param = info["day"];
				Viewer.Name.text = _root.getLanguageByCode(10013).Replace("$X$",param);
				refreshInfo(info);
				break;
			case 3:
				param = info["level"];
				Viewer.Name.text = _root.getLanguageByCode(10016).Replace("$X$",param);
				refreshInfo(info);
				break;
			// Type 4 sets only the title and the rewards; no status is applied.
			case 4:
				param = info["level"];
				Viewer.Name.text = _root.getLanguageByCode(10460).Replace("$X$",param);
				break;
		}
		setRewards(info["rewarddata"]);
	}

	private void setRewards(string _rewarddata)
	{
		// ","[0] is the comma character. Each comma-separated entry becomes one icon, so "a,b"
		// gives icon0 and icon1 under the grid.
		string[] reward_data = _rewarddata.Split(","[0]);
		int array_len = reward_data.Length;
		for(int i = 0; i < array_len; i ++)
		{
			string reward_str = reward_data[i];
			Transform rewardItemMc;
			Transform rewardGridMc = Viewer.Grid.transform;
			rewardItemMc = UnityEngine.Object.Instantiate(Viewer.RewardMC) as Transform;
			rewardItemMc.name = "icon" + i;
			rewardItemMc.parent = rewardGridMc;

			rewardItemMc.localPosition = Vector3.zero;
			rewardItemMc.localScale = Vector3.one;
			
			C_CommonIcon rewardIconControl = new C_CommonIcon();
			// Each icon gets its own C_CommonIcon controller, built on the clone with this model's
			// transform as parent.
			rewardIconControl.Build(rewardItemMc.gameObject,transform);
			
			rewardIconControl.Modeler.setRewardInfo(reward_str);
		}
		// Reposition lays out the new icons once all of them are added.
		this.Viewer.Grid.Reposition();
	}
}
