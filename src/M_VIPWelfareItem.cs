/*
 * Fills one reward entry from a type and id. init stores them, hooks the icon click and lets
 * setItemInfo resolve display data from fixed text, the hero table or bag data, then writes it
 * into the view. A click opens a tips panel with that data.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public class M_VIPWelfareItem : ModelBase
{
   
    public C_VIPWelfareItem Controler;
    public V_VIPWelfareItem Viewer;
    
    private string type;
    private string id;
	
	
	private string name;
	private int count;
    private int stars;
    private string iconBorder;
    private string instruction;
    private string icon;
	
    private static Dictionary<string,int> kn;
	
    /// <summary>
    /// Viewer must already be assigned before this runs; the count is shown exactly as passed.
    /// </summary>
    public void init(string _type,string _id,string _count)
    {
        this.type=_type;
        this.id=_id;
        this.Viewer.iconBtn.onClick.Add(new EventDelegate(this,"on_click",new EventData(this,null)));

        // Must run before the view writes below, since it fills the name, icon, stars and border
        // they read.
        setItemInfo();

        this.Viewer.name.text=this.name;
		this.Viewer.count.text=_count+string.Empty;
        this.Viewer.icon.spriteName=this.icon;
        this.Viewer.iconBorder.spriteName = iconBorder;
       
    }

    private void on_click()
    {

        
        JSONNode _info = new JSONClass();

        _info["id"] = this.id;
        _info["stars"] =this.stars.ToString();
        _info["icon1"] = this.icon;
        _info["intro"] = this.instruction;
        _info["name"] = this.name;

       // ctl.Modeler is read only after add_control has registered the controller.
       C_PropItemTips ctl = new C_PropItemTips();
        _root.MVCManagerInc.add_control("C_PropItemTips", ctl);

        ctl.Modeler.setInfo(_info);


    }

    private void setItemInfo()
    {
       
        // An unmatched type, a missing hero row or a null item leaves name, icon and stars at
        // their defaults, so stars stays 0 and the border becomes props_0.
        switch (this.type)
        {
            case "resource":

                this.name = _root.getLanguageByCode(10014);
                this.stars = 2;
                this.instruction = _root.getLanguageByCode(10519);
                this.icon = "yinbi_xiao";
                this.Viewer.icon.atlas =this.Viewer.IconAtlas[0];
                break;
            case "hero":
                int heroId;
                // A non-numeric id parses as 0.
                int.TryParse(id, out heroId);
                string heroSql = "SELECT * FROM sg_hero WHERE id=" + heroId;
                SQLiteQuery heroSqliteQuery = new SQLiteQuery(_root.ConnDBInc.DB, heroSql);
                int heroCount = 0;
                while (heroSqliteQuery.Step())
                {
                    int heroStars = int.Parse(heroSqliteQuery.GetString("stars"));
                    // Stars below 3 show as 2: a 1-star hero gets 2, a 4-star hero keeps 4. If
                    // several rows match, the last one wins.
                    this.stars = heroStars < 3 ? 2 : heroStars;
                    this.instruction = heroSqliteQuery.GetString("intro");
                    this.icon = heroSqliteQuery.GetString("headpic");
                    this.name = _root.getTextColorByStars(stars) + heroSqliteQuery.GetString("name");
                    this.Viewer.icon.atlas=this.Viewer.IconAtlas[1];
                    heroCount++;
                }
                heroSqliteQuery.Release();
                break;
            case "item":
               
                JSONNode itemInfo = _root.BagDataInc.getItemInfoById(id);
                 
                if (itemInfo != null)
                {
                    
                    this.stars = itemInfo["stars"].AsInt;
                    this.name = _root.getTextColorByStars(this.stars) + itemInfo["name"].Value;
                    this.instruction = itemInfo["intro"].Value;
                    this.icon = itemInfo["icon1"].Value;
                    this.Viewer.icon.atlas = this.Viewer.IconAtlas[0];
                }
 
                break;

        }

       
        // The border follows the final star count, so 4 stars gives props_4.
        this.iconBorder="props_"+this.stars;

       
    }
}
