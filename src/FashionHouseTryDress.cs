/*
 * Popup that shows a fashion's whole-body picture at native size. setInfo stores the data,
 * registers the close handler and loads the texture into the shared FashionDress group; closing
 * destroys the popup object.
 */
using UnityEngine;

public class FashionHouseTryDress : ModelBase {

		public UITexture TryDressPic;
		public MVCEventTrigger CloseTryDressBtn;

		private FashionData m_FashionData;


		public void init()
		{
				CloseTryDressBtn.onClick.Add(new EventDelegate(this,"on_closeTryDressBtn_click",new EventData(this)));
		}
		public void setInfo(FashionData tempData)
		{
				m_FashionData = tempData;
				initView();
		}

		private void initView()
		{
				init();
				TryDressPic.mainTexture = SceneConfig.instance().LoadTexture("DialogHead/"+m_FashionData.getWholeBodyPic(),"FashionDress");
				TryDressPic.MakePixelPerfect();
		}

		public void on_closeTryDressBtn_click()
		{
				Destroy(this.gameObject);
		}
}
