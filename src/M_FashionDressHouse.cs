/*
 * Model of the fashion house. Given the dress screen's fashion list, it shows purse values and one
 * FashionHouseItem per catalog fashion. Activated fashions from FashionDao are marked equipped
 * when their item id matches an equipped entry of the given list. Each catalog fashion is then
 * shown as current (0), activated (1) or not activated (2).
 */
using System.Net.Sockets;
using UnityEngine;
using System.Collections.Generic;
using Net;
using SimpleJSON;

public class M_FashionDressHouse : ModelBase {
	
		public C_FashionDressHouse	Controler;
		public V_FashionDressHouse	Viewer;

		private List<FashionData> m_FashionListData;
		private List<FashionData> hasActivedFashion;
		private List<GameObject> ItemList = new List<GameObject>();

		public void init()
		{
				Viewer.CloseBtn.onClick.Add(new EventDelegate(this,"on_closeBtn_click",new EventData(this)));
		}
		
		public void Destroy()
		{
				
		}

		public void setFashionHouseInfo(ref List<FashionData> tempList)
		{
				m_FashionListData = tempList;
				initView();
		}

		private void initView()
		{
				Viewer.FightScore.text = _root.UserInfo["strength"].Value;
				Viewer.Copper.text = _root.UserInfo["copper"].Value;
				Viewer.Gold.text = _root.UserInfo["gold"].Value;

				//init all fashion have activied
				List<FashionData> fashionDataList = FashionDao.getActivedFashion(_root);

				//making mark for currented equipd fashion
				foreach(FashionData fd in m_FashionListData)
				{
						if(fd.IsEquiping())
						{
								foreach(FashionData fd2 in fashionDataList)
								{
										// Matching is by catalog item id (old_item_id), not by the
										// per-goods id.
										if(fd.getOld_item_id()==fd2.getOld_item_id())
										{
												fd2.setIsEquinping(true);
										}
								}
						}
				}

				//all my fashion
				List<FashionData> allDataList = _root.BagDataInc.getAllFashionData();	
				if(allDataList.Count!=0)
				{
						for(int i=0;i<allDataList.Count;i++)
						{
								Transform item = Instantiate(Viewer.FashionItem)as Transform;
								item.parent = Viewer.FashionGuid.transform;
								item.localPosition = Vector3.zero;
								item.localScale = Vector3.one;
								ItemList.Add(item.gameObject);
								FashionHouseItem fashionItem = item.GetComponent<FashionHouseItem>();
								//緆每项属性
								int type = 2;
								bool notOwned = true;
								// Each catalog entry is compared with every activated entry; on a
								// match the item is filled from the activated data with type 0 or
								// 1.
								if(fashionDataList!=null&&fashionDataList.Count>0)
								{
										for (int j = 0; j < fashionDataList.Count; j++) 
										{


												if(allDataList[i].getOld_item_id() == fashionDataList[j].getOld_item_id())
												{
														if(fashionDataList[j].IsEquiping())
														{
																type = 0;//current dresss
														}else
														{
																type = 1;// have actived
														}
														notOwned = false;  //拥有过的装备
														fashionItem.setRoot(ref _root);
														fashionItem.setInfo(fashionDataList[j],type);
												}else
												{
														type = 2;//en't active
												}
										}
								}

								//还未拥有的装备
								if(notOwned)
								{
										fashionItem.setRoot(ref _root);
										fashionItem.setInfo(allDataList[i],type);
								}
						}
				}
		}

		public void on_closeBtn_click()
		{
				// Opens the dress screen from its config entry; this control is not removed here.
				_root.MVCManagerInc.add_control_json(_root.MVCConfig["FashionDress"]);
		}


}
