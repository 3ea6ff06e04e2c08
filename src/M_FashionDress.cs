/*
 * Model of the fashion dress screen. init wires the buttons and the async replies Php_18_10 and
 * Php_18_11, builds the fashion list from the bag and draws the view. The equipped entry of that
 * list becomes m_FashionData, which drives the role picture, icon, attribute labels and info
 * panel. The list is passed by ref to the house, list and strength screens, and this model is
 * hidden while they are open. Unequipping sends an 18-11 request whose reply clears the equipped
 * panels; Destroy unregisters the replies and releases the FashionDress textures.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using System.Collections.Generic;
using Net;
using SimpleJSON;

public class M_FashionDress : ModelBase
{

		public C_FashionDress	Controler;
		public V_FashionDress	Viewer;
		public Hero 				m_RoleHero;


		/// <summary>
		/// Set only in setView_FashionIcon, and Php_18_11 clears its equipping flag, so an equipped
		/// fashion must have been shown before that reply arrives.
		/// </summary>
		private FashionData CurrentData;
		/// <summary>
		/// Entry type from setComeInType; on_closeBtn_click uses 0 and 1 to pick the screen to
		/// return to.
		/// </summary>
		private int type;
		private String dressedFashionName = String.Empty;
		private String dressedFashionLevel = String.Empty;
		private List<FashionData> 	m_FashionDataList = new List<FashionData>();
		/// <summary>
		/// Starts as an empty FashionData whose equipping flag is false, so initView skips the
		/// fashion panels when nothing in the list is equipped.
		/// </summary>
		private FashionData 	m_FashionData = new FashionData();

		public String AtlasPic = "equip_icon";


		public void init()
		{
				Viewer.CloseBtn.onClick.Add(new EventDelegate(this,"on_closeBtn_click",new EventData(this)));
				Viewer.FashionInfoCloseBtn.onClick.Add(new EventDelegate(this,"on_closeFashionBtn_click",new EventData(this)));
				Viewer.FashionHouseBtn.onClick.Add(new EventDelegate(this,"on_fashionHouseBtn_click",new EventData(this)));
				// Add and change share one handler; the bool in EventData tells
				// on_addFashionBtn_click whether to pass the current fashion.
				Viewer.AddFashionDressBtn.onClick.Add(new EventDelegate(this,"on_addFashionBtn_click",new EventData(this,null,false)));
				Viewer.ShowDressInfoView.onClick.Add(new EventDelegate(this,"on_showDressView_click",new EventData(this)));
				Viewer.ChageFashionDressBtn.onClick.Add(new EventDelegate(this,"on_addFashionBtn_click",new EventData(this,null,true)));
				Viewer.StrengthBtn.onClick.Add(new EventDelegate(this,"on_strengthBtn_click",new EventData(this)));	
				Viewer.DisChargeBtn.onClick.Add(new EventDelegate(this,"on_disChargeBtn_click",new EventData(this)));

				// add for receive data async
				EventCenter.instance().asyn_add(this,"Php_18_10");
				EventCenter.instance().asyn_add(this,"Php_18_11");

				// An empty bag leaves the list empty, and the view then shows no equipped fashion.
				List<Goods> goodsList = _root.BagDataInc.getFashion();	
				if(goodsList.Count != 0)
				{
						m_FashionDataList = FashionDao.getFashionDataByGoodsList(goodsList);
				}

				initView();
		}
		
		public void Destroy()
		{
				//remove for receive data async
				EventCenter.instance().remove(this,"Php_18_10");
				EventCenter.instance().remove(this,"Php_18_11");

				SceneConfig.instance().ReleaseTexture("FashionDress");
		}

		//--------------------------send data---------------------------------


		private void send_to_Php_18_11( String user_hero_id, String user_item_id)
		{

				// Builds {"code":"18-11","data":{user_hero_id,user_item_id}} and sends it through
				// the socket proxy; the reply comes back to Php_18_11.
				JSONNode dataJsonObject = new JSONClass();
				dataJsonObject["code"] = "18-11";
				dataJsonObject["data"]["user_hero_id"] = user_hero_id;
				dataJsonObject["data"]["user_item_id"] = user_item_id;
				_root.NetProxyInc.send_to_socket_php(dataJsonObject, true);

		}

		public void initView()
		{
				// When several entries are equipped, the last one wins because the loop keeps
				// overwriting m_FashionData; if none is equipped, the previous m_FashionData
				// stays.
				if(m_FashionDataList.Count!=0)	//只显示日装备信息
				{
						foreach(FashionData temp in m_FashionDataList)
						{
								if(temp.IsEquiping())	//找到装备装备状态
								{
										m_FashionData = temp;	//装备
								}
						}
				}

				setView_Purse();
				setView_RoleHero();
				if(m_FashionData.IsEquiping())
				{
						setView_FashionIcon();
						setView_AttrPanel();
						setView_FashionPanel();
				}
		}


		/// <summary>
		/// Updates dress data from the first hero in herolist, registers C_FashionDress, removes
		/// C_FashionList, refreshes heroes and bag items and redraws. Finally it stores the
		/// equipped fashion's picture as the role's whole-body picture. initView runs on the
		/// existing m_FashionDataList, which is not rebuilt here.
		/// </summary>
		public void Php_18_10(  EventData e)
		{
				JSONNode data = e.Data as JSONNode;
				JSONNode dataList = data["content"];

				JSONNode herolist = dataList["herolist"][0];
				_root.heroService.RoleHeroInfo.setDressdata(herolist);

				C_FashionDress controler = new C_FashionDress();
				_root.MVCManagerInc.add_control("C_FashionDress",controler);

				_root.MVCManagerInc.del_control("C_FashionList");

				_root.heroService.updateHeroList(dataList);
				_root.BagDataInc.analyseArrayDatas(dataList["itemlist"].AsArray, false);


				initView();

				//设置当前role图为换上的时装图
				_root.heroService.RoleHeroInfo.setQuanjiangpic2(m_FashionData.getWholeBodyPic());

		}

		/// <summary>
		/// Reply to the 18-11 request: updates dress data, reloads the role picture from the hero's
		/// stored whole-body picture, refreshes heroes and bag, clears CurrentData's equipping flag
		/// and empties the equipped panels.
		/// </summary>
		public void Php_18_11(  EventData e)
		{
				JSONNode data = e.Data as JSONNode;
				JSONNode dataList = data["content"];
				
				JSONNode herolist = dataList["herolist"][0];
				_root.heroService.RoleHeroInfo.setDressdata(herolist);

				//设置当前role图为进入界面时role的图
				setMainTexture(m_FashionData.getWholeBodyByGender());

				_root.heroService.updateHeroList(dataList);
				_root.BagDataInc.analyseArrayDatas(dataList["itemlist"].AsArray, false);

				CurrentData.setIsEquinping(false);
				clearView();

		}

		/// <summary>
		/// Stores the picture name on the role hero before loading, so later getWholeBodyByGender
		/// calls return it.
		/// </summary>
		private void setMainTexture(String pic)
		{
				//首先改动临时数据
				_root.heroService.RoleHeroInfo.setQuanjiangpic2(pic);

				//然后设置图片
				Viewer.RoleHeroPic.mainTexture = SceneConfig.instance().LoadTexture("DialogHead/"+pic,"FashionDress");
				Viewer.RoleHeroPic.MakePixelPerfect();
		}

		private void setView_Purse()
		{
				Viewer.FightScore.text = _root.UserInfo["strength"].Value;
				Viewer.Copper.text = _root.UserInfo["copper"].Value;
				Viewer.Gold.text = _root.UserInfo["gold"].Value;
		}

		/// <summary>
		/// Uses the fashion's picture when it is equipped, otherwise the role hero's own. For the
		/// background, 4 stars shows RoleHeroBgPic with z_ban3_01, and 5 or more shows ZiSeBgPic
		/// instead. Anything lower shows RoleHeroBgPic with z_ban3_02.
		/// </summary>
		private void setView_RoleHero()
		{
				String pic = String.Empty;
				if(m_FashionData.IsEquiping())
				{
						pic = m_FashionData.getWholeBodyPic();
				}else
				{
						pic = m_FashionData.getWholeBodyByGender();
				}

				Viewer.RoleHeroPic.mainTexture = SceneConfig.instance().LoadTexture("DialogHead/"+pic,"FashionDress");
				int stars=_root.heroService.RoleHeroInfo.getStars();
				if(stars == 4)
				{
						Viewer.RoleHeroBgPic.gameObject.SetActive(true);
						Viewer.ZiSeBgPic.gameObject.SetActive(false);	
						Viewer.RoleHeroBgPic.spriteName = "z_ban3_01";
				}else if(stars >= 5)
				{
						Viewer.RoleHeroBgPic.gameObject.SetActive(false);
						Viewer.ZiSeBgPic.gameObject.SetActive(true);	
				}else
				{
						Viewer.RoleHeroBgPic.gameObject.SetActive(true);
						Viewer.ZiSeBgPic.gameObject.SetActive(false);
						Viewer.RoleHeroBgPic.spriteName = "z_ban3_02";
				}

				Viewer.RoleHeroPic.MakePixelPerfect();
				
		}

		private void setView_FashionIcon()
		{
				isShowFashionIcon(m_FashionData!=null);
				Viewer.FashionDressName.text = m_FashionData.getFashionName();
				Viewer.FashionLevel.text = "+"+m_FashionData.getStrengthLevel();

				//curren it's no data to get the intact FashionData
				//-----------------------------------------------------------------
				foreach(FashionData temp in m_FashionDataList)
				{
						// Matches by new_item_id, the per-goods id; string == compares the text,
						// and an entry without an id reports "0".
						if(temp.getNew_item_id() == m_FashionData.getNew_item_id())
						{
								CurrentData = temp;
								temp.setIsEquinping(true);
						}
				}
		}

		/// <summary>
		/// Only raises the flag on the given object; nothing is redrawn.
		/// </summary>
		public void setFashionListBackData(FashionData data)
		{
				data.setIsEquinping(true);
		}

		private void setView_AttrPanel()
		{
				String attr = m_FashionData.getAttr();
				String growattr = m_FashionData.getGrowAttr();
				int level = m_FashionData.getStrengthLevel();
				
				// Each value fills both the small label and the panel label of the same index, so
				// Viewer.Attr and Attr_Panel need at least as many entries.
				String[] attrValue = FashionDao.getGrowAttrByLevel(attr,growattr,level);
				
				for(int i=0;i<attrValue.Length;i++)
				{
						Viewer.Attr[i].text = "+" + attrValue[i];
						Viewer.Attr_Panel[i].text = "+" + attrValue[i];
				}
		}

		private void setView_FashionPanel()
		{
				//By Pic
				Viewer.FashionDressPic_Big.mainTexture = SceneConfig.instance().LoadTexture("DialogHead/"+m_FashionData.getWholeBodyPic(),"FashionDress");
				
				Viewer.FashionDressName_Panel.text = m_FashionData.getFashionName();

				//using the current's level
				Viewer.FashionLevel_Panel.text = "+" + m_FashionData.getStrengthLevel();
				Viewer.Fashionintro.text = m_FashionData.getFashionIntro();
		}

		private void clearView()
		{
				Viewer.DressInfoView.gameObject.SetActive(false);
				isShowFashionIcon(false);
				Viewer.FashionDressName.text = String.Empty;
				Viewer.FashionLevel.text = String.Empty;
				// Clears exactly seven labels in each array, so both arrays need at least seven.
				for(int i=0;i<7;i++)
				{
						Viewer.Attr[i].text = String.Empty;
						Viewer.Attr_Panel[i].text = String.Empty;
				}
		}


		/// <summary>
		/// Shows either the small fashion sprite or the undressed icon, never both; the sprite name
		/// is set only when showing.
		/// </summary>
		private void isShowFashionIcon(bool isShow)
		{
				Viewer.FashionDressPic_Small.gameObject.SetActive(isShow);
				Viewer.UnDressIcon.gameObject.SetActive(!isShow);
				if(isShow)
				{
						Viewer.FashionDressPic_Small.spriteName = m_FashionData.getSmallIcon();
				}
		}

		public void setComeInType(int type)
		{
				this.type = type;
		}

		//--------------------------- lister -------------------------------
		public void on_closeBtn_click()
		{
				// Removes this control, then opens Generals for type 0 or Squad for type 1; any
				// other type only closes.
				_root.MVCManagerInc.del_control("C_FashionDress");
				if(type == 0)	 // for generals
				{
						_root.MVCManagerInc.add_control_json(_root.MVCConfig["Generals"]);
				}else if(type == 1)  //for squad
				{
						_root.MVCManagerInc.add_control_json(_root.MVCConfig["Squad"]);
				}
		}

		public void on_fashionHouseBtn_click()
		{
				C_FashionDressHouse controler = new C_FashionDressHouse();
				_root.MVCManagerInc.add_control("C_FashionDressHouse",controler);
				// The list is passed by ref, so the house screen works on the same list object
				// this model holds.
				controler.Modeler.setFashionHouseInfo(ref m_FashionDataList);

				_root.MVCManagerInc.hide_control("C_FashionDress");
		}

		public void on_addFashionBtn_click(EventData e)
		{
				// The cast expects the bool set in init: true for the change button, false for the
				// add button.
				bool isChange = (bool)e.Data;
				C_FashionList controler = new C_FashionList();
				_root.MVCManagerInc.add_control("C_FashionList",controler);
				if(isChange)
				{
						controler.Modeler.setFashionListInfo(ref m_FashionDataList,m_FashionData);
				}else
				{
						controler.Modeler.setFashionListInfo(ref m_FashionDataList,null);
				}
				_root.MVCManagerInc.hide_control("C_FashionDress");
		}

		public void on_showDressView_click()
		{
				Viewer.DressInfoView.gameObject.SetActive(true);
		}

		public void on_closeFashionBtn_click()
		{
				Viewer.DressInfoView.gameObject.SetActive(false);
		}

		public void on_disChargeBtn_click()
		{
				// Sends the unequip request with the shown fashion's hero id and per-goods item
				// id; the view is only cleared when the 18-11 reply arrives.
				String user_hero_id =m_FashionData.getHeroId();
				String user_item_id = m_FashionData.getNew_item_id();
				send_to_Php_18_11(user_hero_id,user_item_id);

		}
		
		public void on_strengthBtn_click()
		{
				C_FashionStrength controler = new C_FashionStrength();
				_root.MVCManagerInc.add_control("C_FashionStrength",controler);	
				controler.Modeler.setStrengthInfo(ref m_FashionDataList);

				// Closes the info view before hiding this screen.
				Viewer.DressInfoView.gameObject.SetActive(false);

				_root.MVCManagerInc.hide_control("C_FashionDress");
		}
}
