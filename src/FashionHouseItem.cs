/*
 * Shows one fashion entry in the fashion house grid. setInfo wires both buttons, stores the
 * FashionData and a display type, and builds the view from the whole-body picture, name and
 * collect attributes. Types 0 and 1 show the activated look (0 also shows the current-dress mark),
 * and type 2 shows the unactivated look with the try-dress button. setRoot must be called before
 * the get button is clicked, because that handler reads language text through root.
 */
using UnityEngine;
using System;

public class FashionHouseItem :ModelBase
{
		public UILabel 		FashionName;
		public UILabel[] 	Attrs;
		public UITexture 	DressPic;
		public UISprite 	UnActivedBg;
		public UISprite 	ActivedBg;
		public UISprite		ActivedIcon;
		public MVCEventTrigger GoToGetBtn,TryDressBtn;
		public Transform 	CurrentDress,ToGetPabel,TryDressPanel;

		private int  			m_Type;
		private FashionData 	m_FashionData = new FashionData();


		public void setInfo(FashionData tempData,int type)
		{
				// Handlers are added on every setInfo call, not replaced.
				GoToGetBtn.onClick.Add(new EventDelegate(this,"on_goToGetBtn_click",new EventData(this)));
				TryDressBtn.onClick.Add(new EventDelegate(this,"on_tryDressBtn_click",new EventData(this)));
				m_FashionData = tempData;
				m_Type = type;
				initView();
		}

		private MainCore root;
		public void setRoot(ref MainCore root)
		{
				this.root = root;
		}

		private void initView()
		{
				DressPic.mainTexture = SceneConfig.instance().LoadTexture("DialogHead/"+m_FashionData.getWholeBodyPic(),"FashionDress");
				DressPic.transform.localScale = new Vector3(0.93f,0.93f,0.93f);
				FashionName.text = m_FashionData.getFashionName();
				// The loop runs over the label array, so FashionDao.getCollectAttr must return at
				// least as many entries as there are Attrs labels.
				String[] attrs = FashionDao.getCollectAttr(m_FashionData.getCollectAttr());
				for(int i = 0;i<Attrs.Length;i++)
				{
						this.Attrs[i].text = attrs[i];
				}


				switch(m_Type)
				{
				case 0://current dress
						setBgShow(true);
						CurrentDress.gameObject.SetActive(true);
						TryDressBtn.gameObject.SetActive(false);
						break;
						
				case 1://have actived
						setBgShow(true);
						CurrentDress.gameObject.SetActive(false);
						TryDressBtn.gameObject.SetActive(false);
						break;
						
				case 2://en't activied
						// Only this case changes DressPic.color; types 0 and 1 leave the color as
						// it was.
						setBgShow(false);
						DressPic.color = new Color(0,0,1);
						CurrentDress.gameObject.SetActive(false);
						TryDressBtn.gameObject.SetActive(true);
						break;
						
				}
		}

		private void setBgShow(bool isActived)
		{
				ActivedIcon.gameObject.SetActive(isActived);
				GoToGetBtn.gameObject.SetActive(!isActived);
				ActivedBg.gameObject.SetActive(isActived);
				UnActivedBg.gameObject.SetActive(!isActived);
		}

		public void on_goToGetBtn_click()
		{
				// Spawns a new panel under the NGUI root at the origin with unit scale, filled
				// with the icon, name, recive text and language text 10647.
				Transform toGetPanel = Instantiate(ToGetPabel) as Transform;
				toGetPanel.parent = SceneConfig.instance().NGUIRoot;
				toGetPanel.localScale = new Vector3(1,1,1);
				toGetPanel.localPosition = new Vector3(0,0,0);
				ToGetPanel toGet =toGetPanel.GetComponent<ToGetPanel>();
				toGet.setPanelInfo(m_FashionData.getSmallIcon(),m_FashionData.getFashionName(),m_FashionData.getRecive(),root.getLanguageByCode(10647));
		}

		public void on_tryDressBtn_click()
		{
				Transform tryDressView = Instantiate(TryDressPanel) as Transform;
				tryDressView.parent = SceneConfig.instance().NGUIRoot;
				tryDressView.localScale = new Vector3(1,1,1);
				tryDressView.localPosition = new Vector3(0,0,0);
				FashionHouseTryDress tryDress = tryDressView.GetComponent<FashionHouseTryDress>();
				tryDress.setInfo(m_FashionData);
		}

}
