/*
 * Character creation model. init wires the random, create and gender buttons, then picks a random
 * gender together with a random name. Names are drawn from lists read from the local
 * sg_createrolestring table the first time one is needed. Create stores the gender in the root
 * config and sends a register request carrying the nickname.
 */
using UnityEngine;

using SimpleJSON;

	
	public class M_CreatRole : ModelBase
	{
		public V_CreatRole Viewer;
		public C_CreatRole Controler;
		
		private int currentGender;
		
		private JSONArray surnameList;
		private JSONArray male_nameList;
		private JSONArray female_nameList;


		
		public void init()
		{
			Viewer.RandomBtn.onClick.Add (new EventDelegate (this, "on_RandomBtn_click", new EventData(this,null)));
			Viewer.CreatBtn.onClick.Add (new EventDelegate (this, "on_CreatBtn_click", new EventData(this,null)));
			
			for(int i = 0; i < Viewer.GenderBtn.Length; i++)
			{
				// Each gender button passes its array index, which is the gender value setGender
				// uses.
				Viewer.GenderBtn[i].onClick.Add (new EventDelegate (this, "on_GenderBtn_click", new EventData(this,null,i)));
			}
			
			// Integer Random.Range excludes its upper bound, so this is 0 or 1; setGender then
			// gets the other value, resetting one gender's objects and selecting the opposite.
			int rIndex = Random.Range(0,2);
			currentGender = rIndex;
			
			rIndex = rIndex == 0 ? 1 : 0;
			
			setGender(rIndex);
			
		}
		
		public void on_CreatBtn_click(EventData e)
		{
			// An empty nickname only logs a message and sends nothing.
			if(Viewer.NickName.value == string.Empty)
			{
				_root.log(_root.getLanguageByCode(10268));

				return;
			}
			
			_root.Config["Gender"] = currentGender.ToString();
			
			_root.send("register",Viewer.NickName.value);
		}
		public void on_GenderBtn_click(EventData e)
		{
			int Index = (int)e.Data;

			if(Index != currentGender )
			{
				setGender(Index);
			}
		}
		
		private void setGender(int nowselect)
		{
			// The old gender's objects are restored before the new one is marked, and the
			// selection marker moves to the chosen button's x at y 242.
			Viewer.GenderShowObjs[currentGender].SetActive(true);
			Viewer.GenderSelectObjs[currentGender].SetActive(false);
			
			currentGender = nowselect;
			
			Viewer.GenderShowObjs[currentGender].SetActive(false);
			Viewer.GenderSelectObjs[currentGender].SetActive(true);
			Viewer.SelectRoleObj.localPosition = new Vector3(Viewer.GenderBtn[currentGender].transform.localPosition.x,242,0);
			
			on_RandomBtn_click(null);
		}
		
		public void on_RandomBtn_click(EventData e)
		{
			if(surnameList == null)
			{
				loadNameData();
			}
			
			string name = getRandomValue(surnameList);
			
			// Gender 1 draws from male names; any other value draws from female names.
			if(currentGender == 1)
			{
				name = name + getRandomValue(male_nameList);
			}else
			{
				name = name + getRandomValue(female_nameList);
			}
			
			Viewer.NickName.value = name;
		}
		
		private string getRandomValue(JSONArray datas)
		{
			int len = datas.Count;
			int Index = Random.Range(0,len);
			
			return datas[Index];
		}
		
		
		private void loadNameData()
		{
			string sql = "SELECT * FROM sg_createrolestring";
			
			SQLiteQuery query = new SQLiteQuery (_root.ConnDBInc.DB, sql);
			
			while (query.Step ()) {
				string id = query.GetString ("id");
				
				if(id == "surname")
				{
					    // Each row's id picks which list its JSON value fills; rows with other ids
					    // are ignored.
					    surnameList =  JSON.Parse(query.GetString("value")) as JSONArray;
				}else if(id == "male_name")
				{
					    male_nameList = JSON.Parse(query.GetString("value")) as JSONArray;
				}else if(id == "female_name")
				{
					    female_nameList = JSON.Parse(query.GetString("value")) as JSONArray;
				}
			}
			
			query.Release();
		}
		
	}
