/*
 * Shows the outcome of a camp battle fight. init wires the confirm and replay buttons and matches
 * the panel sound to the music setting, while getFileContent marks the losing side from a 41-4
 * reply. Confirm removes the result, fight top and battle controllers and opens a new camp battle
 * screen. Replay hides this panel and asks the battle model to replay.
 */
using UnityEngine;
using SimpleJSON;

public class M_CampFightResult : ModelBase {

	public C_CampFightResult Controler;
	public V_CampFightResult Viewer;

	public void init ()
	{
		Viewer.SureBtn.onClick.Add (new EventDelegate (this, "on_click", new EventData (this, null)));
		Viewer.ReplayBtn.onClick.Add (new EventDelegate (this, "on_click_Replay", new EventData (this, null)));
		playMusicOrNot();
	}

	public void Destroy ()
	{

	}

	public void on_click (EventData e)
	{
		_root.MVCManagerInc.del_control ("C_CampFightResult");
		_root.MVCManagerInc.del_control ("C_FightTop");
		_root.MVCManagerInc.del_control ("C_Battle");
		
		_root.MVCManagerInc.add_control ("C_CampBattle", new C_CampBattle ());
	}
	
	public void on_click_Replay ()
	{
		Controler.hide();
		M_Battle battle = _root.MVCManagerInc.get_model ("C_Battle") as M_Battle;
		battle.replay();
	}

	public void getFileContent (JSONNode data)
	{
		JSONNode config = data;
		
		// Data with any other request code leaves the panel unchanged.
		if(config ["requestcode"].Value == "41-4")
		{
			JSONNode reporter = config ["content"] ["reporter"];
			JSONArray fightLog = config ["content"]["fightlog"]["private"] as JSONArray;
			// The last private log entry is read; its pipe fields give the result at index 2 and
			// the two names at 1 and 3.
			string fightLogEntity = fightLog[fightLog.Count - 1].Value;
			string[] fightLogArray = fightLogEntity.Split('|');
			string result = reporter ["result"].Value;
			
			// Result "1" greys the right side's marks and shows "lost" there; any other value does
			// this on the left side.
			if (fightLogArray[2] == "1") {
				Viewer.RightGold[0].spriteName = "leitai_0008_";
				Viewer.RightGold[1].spriteName = "leitai_0008_";
				Viewer.RightGold[0].color = new Color(50f/255f, 50f/255f, 50f/255f);
				Viewer.rightPic.spriteName = "pk_0003_p7";
				Viewer.rightText.spriteName = "lost";
			} else {
				Viewer.LeftGold[0].spriteName = "leitai_0008_";
				Viewer.LeftGold[1].spriteName = "leitai_0008_";
				Viewer.LeftGold[0].color = new Color(50f/255f, 50f/255f, 50f/255f);
				Viewer.leftPic.spriteName = "pk_0003_p7";
				Viewer.leftText.spriteName = "lost";
			}
			
			Viewer.LeftName.text = fightLogArray[1];
			Viewer.RightName.text = fightLogArray[3];
		}
	}

	private void playMusicOrNot ()
	{
		bool isPlayMusic = SceneConfig.instance ().PlayMusic;
		// The sound component is enabled only when the music setting is on.
		UIPlaySound comp = (UIPlaySound)Viewer.transform.GetComponent ("UIPlaySound");
		if (isPlayMusic) {
			comp.enabled = true;		
		} else {
			comp.enabled = false;
		}
	}
}
