/*
 * Reward wheel with 16 cells. init registers for Php_38_25 and sends an init request; its reply
 * sets the countdown, period and cost and lays out the reward icons. Pressing start locks the
 * button and sends a gold request. Its reply stores the rewards and result index and sets runState
 * to 1, and Update then steps a highlight around the ring until it stops on the result. A
 * coroutine then shows the reward window and unlocks the button. Destroy removes the event
 * listener.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using SimpleJSON;

	public class M_LimitWheel : ModelBase
	{
		public V_LimitWheel Viewer;
		public C_LimitWheel Controler;
	
		/// <summary>
		/// Cell centres in index order, filled by InitRewardItems; Update indexes 0 to 15, so it
		/// needs 16 entries.
		/// </summary>
		private List<Vector3> postionsOfRewards;
	
		private PhpDataRequestType phpRequestType;
		private JSONNode rewardsData;
	
		private int costMoney;
		private int remainsTime;
	
		public int resultIndex;
		/// <summary>
		/// 0 allows a new spin, 1 makes Update step the highlight, and 2 is set on stopping until
		/// ShowRewardwindow returns it to 0.
		/// </summary>
		public int runState;
		private int rollTimes;
		private int currentIndex;
	
		private int startX = -210;
		private int StartY = 290;
		private int xOffset = 105;
		private int yOffset = 105;
	
		private int count = 1;
	
		public int speed = 2;
		public int maxSpeed = 10;
	
		private int cycle = 320;

		private enum PhpDataRequestType
		{
			init = 1,
			gold	= 2,
		};
	
		
		public void init()
		{
			postionsOfRewards = new List<Vector3>();
	
			Viewer.startBtn.onClick.Add (new EventDelegate (this, "on_StartBtn_Click", new EventData(this,null,false)));
	
			EventCenter.instance().asyn_add(this,"Php_38_25");
	
			RequestPhpData(PhpDataRequestType.init);
		}
	
	
		public void Destroy()
		{
			EventCenter.instance().remove(this,"Php_38_25");
		}
	
		public void on_StartBtn_Click(EventData e)
		{
			Viewer.barrier.gameObject.SetActive(true);
			Viewer.startBtn.gameObject.GetComponent<UIButton>().enabled = false;
			Viewer.startBtn.gameObject.GetComponent<UIButton>().isEnabled = false;
			Viewer.startBtn.gameObject.GetComponent<BoxCollider>().enabled=false;
			Viewer.startBtn.gameObject.GetComponent<UISprite>().color = Color.blue;
			// The button is locked first; a request is only sent when no spin is running.
			if(runState != 0) return;
				RequestPhpData(PhpDataRequestType.gold);
		}
	
		private void RequestPhpData(PhpDataRequestType mType,int count = 1)
		{
			// Stored so Php_38_25 can tell an init reply from a spin reply, since both arrive on
			// the same event.
			phpRequestType = mType;
			JSONNode request = new JSONClass ();
			request ["data"] = new JSONClass ();
			request ["code"] = "38-25";
			request ["data"] ["type"].AsInt = (int)phpRequestType;
			request ["data"] ["count"].AsInt = count;
	
			_root.NetProxyInc.send_to_socket_php(request,true);
		}
	
		public void Php_38_25(EventData e)
		{
			JSONNode _info = (e.Data as JSONNode) ["content"];
	
			SetDataAndViewInfo(_info);
			
			if(phpRequestType == PhpDataRequestType.init)
			{
				InitRewardItems(_info["rewarddata"] as JSONArray);
			}
			else
			{
				rewardsData = _info["rewards"];
				
				_root.RefreshPurse(_info["purse"]);
				
				speed = 3;
				maxSpeed = 10;
				resultIndex = _info["index"].AsInt;
				runState = 1;
			}
		}
	
		private IEnumerator ShowRewardwindow(){
			Viewer.barrier.gameObject.SetActive(false);
			// The barrier is lifted, then after half a second the wheel becomes idle and the
			// window is built from the stored rewards; the lock from on_StartBtn_Click is undone
			// last.
			yield return new WaitForSeconds(0.5f);
			runState = 0;
			RewardData rd = new RewardData();
			rd.init(_root, rewardsData);
			Transform tempMc = Instantiate(Viewer.RewardMC) as Transform;
			tempMc.parent = Viewer.transform;
			tempMc.localPosition = Vector3.zero;
			tempMc.localScale = Vector3.one;
			C_RewardWindow rewardControl = new C_RewardWindow ();
			_root.MVCManagerInc.add_control ("C_RewardWindow", rewardControl);
			rewardControl.Build(tempMc.gameObject,transform);
			rewardControl.Modeler.setInfo(rd);
	
			Viewer.startBtn.gameObject.GetComponent<UIButton>().enabled = true;
			Viewer.startBtn.gameObject.GetComponent<UIButton>().isEnabled = true;
			Viewer.startBtn.gameObject.GetComponent<BoxCollider>().enabled=true;
			Viewer.startBtn.gameObject.GetComponent<UISprite>().color = Color.white;
		}
	
		void Update()
		{
			if(runState == 1)
			{
				rollTimes++;
	
				// The stop test runs before stepping, so the highlight must already sit on
				// resultIndex once rollTimes passes cycle + 8 (328).
				if(rollTimes > cycle+8 && currentIndex == resultIndex)
				{
					runState = 2;
					Viewer.SelectObj.localPosition = postionsOfRewards[resultIndex];
					StartCoroutine(ShowRewardwindow());
					currentIndex = resultIndex;
					rollTimes = 0;
					speed = 3;
					
				}else if(rollTimes % speed == 0)
				{
					// A step happens when rollTimes is a multiple of speed. Each step raises
					// maxSpeed, and once it passes 65 (after 56 steps from 10) each step also
					// raises speed, so the gaps widen and the highlight slows.
					currentIndex++;
					if(currentIndex > 15)
					{
						currentIndex = 0;
					}
					
					
					Viewer.SelectObj.localPosition = postionsOfRewards[currentIndex];
	
	                maxSpeed++;
	                if(maxSpeed > 65)
	                {
	                	speed ++;
	                }
				}
			}
		}
	
		private void SetActivityStartEndTime(long _startTime, long _endTime)
		{
	
			// Seconds since the Unix epoch are added to a 1970 DateTime with no time zone
			// conversion.
			DateTime start_time = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(_startTime);
			DateTime end_time = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(_endTime);
	
			string _ActivityPeriod = start_time.Date.Year
				+ _root.getLanguageByCode(10252) + start_time.Date.Month
				+ _root.getLanguageByCode(10253) + start_time.Date.Day
				+ _root.getLanguageByCode(10254) + "——"
				+ end_time.Date.Year
				+ _root.getLanguageByCode(10252) + end_time.Date.Month
				+ _root.getLanguageByCode(10253) + end_time.Date.Day
				+ _root.getLanguageByCode(10254);
			
			Viewer.ActivityPeriod.text = _ActivityPeriod ;
		}
	
		private void remainCountTime()
		{
			if (remainsTime <= 0)
			{

				Viewer.EndLeftTime.text =  _root.getLanguageByCode(10257);
				
				this.CancelInvoke("remainCountTime");
			}
			else
			{
				// Remaining seconds become a date after the epoch, so Day - 1 counts whole days.
				// For example, 90061 seconds gives 2 January 01:01:01, shown as 1 day 1 hour 1
				// minute 1 second; past January, a month count is put in front.
				DateTime remain_Time = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(remainsTime);
				Viewer.EndLeftTime.text = (remain_Time.Day - 1) + _root.getLanguageByCode(10258) + remain_Time.Hour + _root.getLanguageByCode(10259)
					+ remain_Time.Minute + _root.getLanguageByCode(10260)
						+ remain_Time.Second + _root.getLanguageByCode(10261);
				if(remain_Time.Month > 1){
					Viewer.EndLeftTime.text = (remain_Time.Month -1)+ _root.getLanguageByCode(10253) + Viewer.EndLeftTime.text;
				}
	
				remainsTime--;

			}
		}
	
		private void InitRewardItems(JSONArray dataList)
		{
			Transform parent = Viewer.rewardParent;
			
			int xPos = 0;
			int yPos = 0;
			for(int i = 0; i < dataList.Count; i++)
			{
				if(i < 5)
				{
					// Cells run clockwise round a 5x5 border, 105 apart. Indices 0-4 form the top
					// row at y 290, indices 5-7 go down the right side at x 210, indices 8-12 run
					// back along the bottom at y -130, and indices 13-15 go up the left side: 13
					// lies at y -25 and 15 at y 185.
					xPos = startX + i * xOffset;
					yPos = StartY;
				}else if(i >= 5 && i <= 7)
				{
					xPos = startX + xOffset*4;
					yPos = StartY - (i - 4) * yOffset;
				}else if(i > 7 && i <= 12)
				{
					xPos = startX + (12 - i) * xOffset;
					yPos = StartY - 4 * yOffset;
				}else{
					xPos = startX;
					yPos = StartY - (16 - i) * yOffset;
				}
				Transform item = Instantiate(Viewer.item) as Transform;
				item.name = i.ToString();
				item.parent = parent;
				item.localPosition = new Vector3(xPos,yPos,0);
				postionsOfRewards.Add(item.localPosition);
				item.localScale = new Vector3(0.9f,0.9f,0.9f);
				C_CommonIcon	_icon = new C_CommonIcon ();
				_icon.Build (item.gameObject, transform);
				
				_icon.Modeler.setRewardInfo(dataList[i]["rewards"].Value);
	
			}
		}
		
		private void SetDataAndViewInfo(JSONNode _phpInfo)
		{
	
			long start_time_long = _phpInfo["starttime"].AsInt;
			long end_time_long = _phpInfo["endtime"].AsInt;
	
			DateTime now_time = DateTime.Now;
			// Seconds from the locally converted epoch to now, compared with the server's end
			// time.
			long within_time_long = (long)(now_time - new DateTime (1970, 1, 1, 0, 0, 0, 0).ToLocalTime()).TotalSeconds;
			remainsTime = (int)(end_time_long - within_time_long);
			// Every reply passes through here, so the one-second countdown starts only when time
			// remains and it is not already running.
			if(remainsTime > 0 && !this.IsInvoking("remainCountTime"))
			{
				this.InvokeRepeating( "remainCountTime", 0.0f,1.0f );
			}
			
			SetActivityStartEndTime(start_time_long,end_time_long);
			costMoney = _phpInfo["cost"].AsInt;
			
			Viewer.costKC.text = costMoney.ToString();
		}
	
	}
