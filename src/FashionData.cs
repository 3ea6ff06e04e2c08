/*
 * Holds one fashion item for the dress screens. initFashionDataByNewId (from a bag Goods) or
 * initFashionDataByJSON (from a JSON record) fills the fashionData node and the level, star and
 * cost fields. Until then, most getters read straight from that node and return null, 0 or a fixed
 * default. While loading, splitFashionJson rewrites each name, intro and picture field to the part
 * that matches the player's gender, so later getters return plain values. Strengthening costs come
 * from the comma list in strengthcost: the entry is picked by strengthLevel and then split on '|'.
 * getBoundAttr and getTwoBoundAttr turn the base and growth attributes into localized text lines
 * through FashionDao.
 */
using System;
using SimpleJSON;

public class FashionData : ControlBase
{
		/// <summary>
		/// Raw fashion record after the gender split. It is null until one of the init methods
		/// runs, and every JSON-backed getter checks it first.
		/// </summary>
		public JSONNode   fashionData;

		private String    heroId       = null;
		private String    new_item_id  = null;
		private String    old_item_id  = null;
		/// <summary>
		/// These text and picture fields are only written by their setters; the matching getters
		/// read fashionData instead, so setting them changes no getter result.
		/// </summary>
		private String    name       = null;
		private String    intro      = null;
		private String    icon_small = null;
		private String    icon_big    = null;
		private String    zhangJiangPic = null;
		private String    headPic = null;
		private String    quanJiangPic = null;
		/// <summary>
		/// Set from strengthlimit during init; getCostEssence branches on this field, while
		/// getStrengthLimit reads the JSON node instead.
		/// </summary>
		private int    	  strengthLimit = 0;
		/// <summary>
		/// Filled with the whole strengthcost string during init, but getStrengthCost re-reads the
		/// value from fashionData.
		/// </summary>
		private String    strengthCost  = null;
		private String    collectAttr = null;
		private String[]  Attrs        = new String[7];
		private String[]  GrowAttrs    = new String[7];
		/// <summary>
		/// setType writes this field, but getType returns fashionData["type"] or the constant 14,
		/// never this value.
		/// </summary>
		private int       type         = 14;
		/// <summary>
		/// getStar returns this only once fashionData is set; before that it gives 5 whatever was
		/// stored.
		/// </summary>
		private int       star         = 5;
		/// <summary>
		/// Index into the comma list of strengthcost; level 0 selects the first entry.
		/// </summary>
		private int       strengthLevel= 0;
		private String    bounds       = null;
		private String 	  cost_Copper  = null;
		private String    cost_Essence = null;
		private String    essence_Id   = null;
		/// <summary>
		/// Stays null until setHasGrowAttr receives a non-empty array.
		/// </summary>
		private String[]  HasGrowAttr  = null;
		/// <summary>
		/// Raised by initFashionDataByNewId when the goods carries a hero id, or by the screens
		/// that mark the worn fashion.
		/// </summary>
		private bool      isEquiping   = false;
		


		public void setHeroId(String heroId)
		{
				if(heroId!=null)
				{
						this.heroId = heroId;
				}
		}

		public String  getHeroId()
		{
				if(heroId!=null)
				{
						return heroId;
				}
				return null;
		}

		public void setNew_item_id(String new_item_id)
		{
				if(new_item_id!=null)
				{
						this.new_item_id = new_item_id;
				}
		}

		/// <summary>
		/// Falls back to the string "0" when unset, so the id comparison in M_FashionDress gets a
		/// string rather than null.
		/// </summary>
		public String getNew_item_id()
		{
				if(new_item_id!=null)
				{
						return new_item_id;
				}
				return "0";
		}

		public void setOld_item_id(String old_item_id)
		{
				if(old_item_id!=null)
				{
						this.old_item_id = old_item_id;
				}
		}

		public String getOld_item_id()
		{
				if(old_item_id!=null)
				{
						return old_item_id;
				}
				return null;
		}
    
    public void setFashionName(String name)
		{
				if(name!=null)
				{
						this.name = name;
				}
		}

		public String getFashionName()
		{
				if(fashionData!=null)
				{
						return fashionData["name"].Value;
				}
				return null;
		}

		public void setFashionIntro(String intro)
		{
				if(intro!=null)
				{
						this.intro = intro;
				}
		}
		
		public String getFashionIntro()
		{
				if(fashionData!=null)
				{
						return fashionData["intro"].Value;
				}
				return null;
		}

		public void setSmallIcon(String icon)
		{
				if(icon!=null)
				{
						icon_small = icon;
				}
		}

		public String getSmallIcon()
		{
				if(fashionData!=null)
				{
						return fashionData["icon1"].Value;
				}
				return null;
		}
		
		public void setBigIcon(String icon)
		{
				if(icon!=null)
				{
						icon_big = icon;
				}
		}
		
		public String getBigIcon()
		{
				if(fashionData!=null)
				{
						return fashionData["icon2"].Value;
				}
				return null;
		}
		public void setFightPic(String pic)
		{
				if(pic!=null)
				{
						zhangJiangPic = pic;
				}
		}
		
		public String getFightPic()
		{
				if(fashionData!=null)
				{
						return fashionData["zhanjiangpic"].Value;
				}
				return null;
		}
		public void setHeadPic(String pic)
		{
				if(pic!=null)
				{
						headPic = pic;
				}
		}
		
		public String getHeadPic()
		{
				if(fashionData!=null)
				{
						return fashionData["headpic"].Value;
				}
				return null;
		}
		public void setWholeBodyPic(String pic)
		{
				if(pic!=null)
				{
						quanJiangPic = pic;
				}
		}
		
		public String getWholeBodyPic()
		{
				if(fashionData!=null)
				{
						return fashionData["quanjiangpic"].Value;
				}
				return null;
		}

		/// <summary>
		/// Does not look at this fashion: it returns the role hero's current whole-body picture,
		/// which M_FashionDress shows when nothing is worn.
		/// </summary>
		public String getWholeBodyByGender()
		{
				return _root.heroService.RoleHeroInfo.getQuanjiangpic2();
		}
		public void setStrengthLimit(int level)
		{
				strengthLimit = level;
		}
		
		public int getStrengthLimit()
		{
				if(fashionData!=null)
				{
						return fashionData["strengthlimit"].AsInt;
				}
				return 0;
		}

		public void setStrengthCost(String cost)
		{
				if(cost!=null)
				{
						strengthCost = cost;
				}
		}
		
		/// <summary>
		/// Picks the strengthLevel-th comma-separated entry of strengthcost; with "a|b|c|d,e|f|g|h"
		/// and level 1 it returns "e|f|g|h". A level past the last entry throws
		/// IndexOutOfRangeException. The cost getters below call Split on this result, so they need
		/// fashionData loaded.
		/// </summary>
		public String getStrengthCost()
		{
				if(fashionData!=null)
				{
						return fashionData["strengthcost"].Value.Split (',')[strengthLevel];
				}
				return null;
		}
		
		public void setCollectAttr(String attr)
		{
				if(attr!=null)
				{
						collectAttr = attr;
				}
		}
		
		public String getCollectAttr()
		{
				if(fashionData!=null)
				{
						return fashionData["collectattr"].Value;
				}
				return null;
		}

		public void setBoundAttr(String bound)
		{
				if(bound!=null)
				{
						bounds = bound;
				}
		}

		/// <summary>
		/// Builds four "label：value" lines from FashionDao.getFourAttrs in the order of indices 0,
		/// 3, 1, 2, each label looked up by language code; the last line has no trailing newline.
		/// </summary>
		public String getBoundAttr()
		{
				if(fashionData!=null)
				{
						System.Text.StringBuilder boundStr = new System.Text.StringBuilder();
						//get the two attr string by level
						String attrStr= getAttr();
						String growStr = getGrowAttr();
						int level = getStrengthLevel();
						String[] attrs = FashionDao.getFourAttrs(attrStr,growStr,level);
						boundStr.Append(_root.getLanguageByCode(10105) + "：" + attrs[0] + "\n");
						boundStr.Append(_root.getLanguageByCode(10111) + "：" + attrs[3] + "\n");
						boundStr.Append(_root.getLanguageByCode(10106) + "：" + attrs[1] + "\n");
						boundStr.Append(_root.getLanguageByCode(10107) + "：" + attrs[2]);
						return boundStr.ToString();
				}
				return null;
		}

		/// <summary>
		/// Same computation as getBoundAttr, but keeps only the first two lines (indices 0 and 3).
		/// </summary>
		public String getTwoBoundAttr()
		{
				if(fashionData!=null)
				{
						System.Text.StringBuilder boundStr = new System.Text.StringBuilder();
						//get the two attr string by level
						String attrStr= getAttr();
						String growStr = getGrowAttr();
						int level = getStrengthLevel();
						String[] attrs = FashionDao.getFourAttrs(attrStr,growStr,level);
						boundStr.Append(_root.getLanguageByCode(10105) + "：" + attrs[0] + "\n");
						boundStr.Append(_root.getLanguageByCode(10111) + "：" + attrs[3]);
						return boundStr.ToString();
				}
				return null;
		}
		
		
		public void setType(int type)
		{
				this.type = type;
		}
		
		public int getType()
		{
				if(fashionData!=null)
				{
						return fashionData["type"].AsInt;
				}
				return 14;
		}
    

		public void setStar(int star)
		{
				this.star = star;
		}

		public int getStar()
		{
				if(fashionData!=null)
				{
						return star;
				}
				return 5;
		}

		public void setStrengthLevel(int level)
		{
				strengthLevel = level;
		}

		public int getStrengthLevel()
		{
				return strengthLevel;
		}

		public JSONNode getFashionData()
		{
				if(fashionData!=null)
				{
						return fashionData;
				}
				return null;
		}

		public void setCostCopper(String cost)
		{
				if(cost!=null)
				{
						cost_Copper = cost;
				}
		}

		//the first get the max num
		public String getCostCopper()
		{
				// Field 0 of the current level's cost entry; for the entry "e|f|g|h" this is "e".
				return getStrengthCost().Split('|')[0];

		}

		public void setCostEssence(String cost)
		{
				if(cost!=null)
				{
						cost_Essence = cost;
				}
		}

		/// <summary>
		/// Returns field 2 of the level's cost entry when the stored strengthLimit is 8, and field
		/// 3 when it is 10. Any other limit, or a strengthLevel above 9, gives null. The
		/// Convert.ToInt32 round trip drops leading zeros ("007" becomes "7") and throws
		/// FormatException on non-numeric text.
		/// </summary>
		public String getCostEssence()
		{
				if(strengthLevel<=9)
				{
						if(strengthLimit == 8)
						{
								return Convert.ToInt32(getStrengthCost().Split('|')[2]).ToString();
						}else if(strengthLimit == 10)
						{
								return Convert.ToInt32(getStrengthCost().Split('|')[3]).ToString();
						}
				}
				return null; 
		}

		public void setEssenceId(String id)
		{
				if(id!=null)
				{
						essence_Id = id;
				}
		}

		public String getEssenceId()
		{
				//这得到的是装备中记录的精华，并不是精华库中的
				return getStrengthCost().Split('|')[1];
		}


		public int	getSellCopper()
		{
				if(fashionData!=null)
				{
						return fashionData["sellcopper"].AsInt;
				}
				return 0;
		}

		public String	getAttr()
		{
				if(fashionData!=null)
				{
						return fashionData["attr"].Value;
				}
				return null;
		}

		public String	getGrowAttr()
		{
				if(fashionData!=null)
				{
						return fashionData["growattr"].Value;
				}
				return null;
		}
		public String 	getApart()
		{
				if(fashionData!=null)
				{
						return fashionData["apart"].Value;
				}
				return null;
		}
		public int 	getScrapNum()
		{
				if(fashionData!=null)
				{
						return fashionData["scrap"].AsInt;
				}
				return 0;
		}
		/// <summary>
		/// An empty array leaves the previous value in place.
		/// </summary>
		public void 	setHasGrowAttr(String[] attr)
		{
				if(attr.Length != 0)
				{
						HasGrowAttr = attr;
				}
				return;
		}

		public String[] getHasGrowAttr()
		{
				if(HasGrowAttr!=null)
				{
						return HasGrowAttr;
				}
				return null;
		}

		public String getRecive()
		{
				if(fashionData!=null)
				{
						return fashionData["recive"].Value;
				}
				return null;
		}

		public void setIsEquinping(bool yes)
		{
				isEquiping =yes;
		}

		public bool IsEquiping()
		{
				return isEquiping;
		}

		/// <summary>
		/// Looks up the fashion record by the goods' item id and replaces the seven name, intro and
		/// picture fields with their gender part. It then copies ids, level, stars and strength
		/// settings and assigns fashionData last. The equipping flag is only raised here: goods
		/// with hero id 0 leave it as it was.
		/// </summary>
		public void initFashionDataByNewId(Goods initGoods)
		{
				if(initGoods!=null)
				{
						old_item_id = initGoods.getItemId().ToString();
						JSONNode fashionJson = _root.BagDataInc.getFashionInfoById(old_item_id.ToString());
						String name = splitFashionJson(fashionJson["name"].Value);
						String intro = splitFashionJson(fashionJson["intro"].Value);
						String icon_small = splitFashionJson(fashionJson["icon1"].Value);
						String icon_big = splitFashionJson(fashionJson["icon2"].Value);
						String zhanJiangPic = splitFashionJson(fashionJson["zhanjiangpic"].Value);
						String headPic = splitFashionJson(fashionJson["headpic"].Value);
						String quanJiangPic = splitFashionJson(fashionJson["quanjiangpic"].Value);
						// The split values are written back into the same node, so fashionData
						// ends up holding only the chosen parts.
						fashionJson["name"].Value = name;
						fashionJson["intro"].Value = intro;
						fashionJson["icon1"].Value = icon_small;
						fashionJson["icon2"].Value = icon_big;
						fashionJson["zhanjiangpic"].Value = zhanJiangPic;
						fashionJson["headpic"].Value = headPic;
						fashionJson["quanjiangpic"].Value = quanJiangPic;
						if(initGoods.getHeroId()!=0)
						{
								setIsEquinping(true);
						}

						Hero hero = _root.heroService.RoleHeroInfo;
						// The hero id comes from the role hero's back id, not from the goods.
						setHeroId(hero.getBackId());
						setNew_item_id(initGoods.getId().ToString());
						setOld_item_id(old_item_id);
						setStrengthLevel(initGoods.getStrengthlevel());
						setStar(initGoods.getStars());
						strengthLimit = fashionJson["strengthlimit"].AsInt;
						strengthCost = fashionJson["strengthcost"].Value;
						fashionData = fashionJson;
				}
		}

		/// <summary>
		/// Same gender split as initFashionDataByNewId, but from a record that already carries id,
		/// strengthlevel and stars; heroId, new_item_id and the equipping flag are left untouched.
		/// </summary>
		public void initFashionDataByJSON(JSONNode result)
		{
				if(result!=null)
				{
						String name = splitFashionJson(result["name"].Value);
						String intro = splitFashionJson(result["intro"].Value);
						String icon_small = splitFashionJson(result["icon1"].Value);
						String icon_big = splitFashionJson(result["icon2"].Value);
						String zhanJiangPic = splitFashionJson(result["zhanjiangpic"].Value);
						String headPic = splitFashionJson(result["headpic"].Value);
						String quanJiangPic = splitFashionJson(result["quanjiangpic"].Value);
						result["name"].Value = name;
						result["intro"].Value = intro;
						result["icon1"].Value = icon_small;
						result["icon2"].Value = icon_big;
						result["zhanjiangpic"].Value = zhanJiangPic;
						result["headpic"].Value = headPic;
						result["quanjiangpic"].Value = quanJiangPic;
						setOld_item_id(result["id"].Value);
						setStrengthLevel(result["strengthlevel"].AsInt);
						setStar(result["stars"].AsInt);
						strengthLimit = result["strengthlimit"].AsInt;
						strengthCost = result["strengthcost"].Value;
						fashionData = result;
				}
		}

		/// <summary>
		/// Picks the gender-specific value from a field shaped like "x|A,y|B" and returns the text
		/// after '|'. With gender 0 it gives "B", and with gender 1 it gives "A". An empty input
		/// returns null, while a value lacking the expected comma or '|' throws
		/// IndexOutOfRangeException.
		/// </summary>
		private String splitFashionJson(String oldStr)
		{
				if(String.Empty.Equals(oldStr))
				{
						return null;
				}
				int gender = _root.UserInfo["gender"].AsInt;
				// Maps gender 0 to index 1 and every other value to index 0.
				gender=(gender==0)?1:0;
				String genderPart = oldStr.Split(',')[gender];
				return genderPart.Split ('|')[1];
		}

		/// <summary>
		/// Returns the catalog record for the goods with only the five picture fields split by
		/// gender; name and intro stay unsplit and fashionData is not set, though old_item_id is
		/// overwritten with the goods' item id.
		/// </summary>
		public JSONNode splitFashionByGoods(Goods goods)
		{
				if(goods!=null)
				{
						old_item_id = goods.getItemId().ToString();
						JSONNode fashionJson = _root.BagDataInc.getFashionInfoById(old_item_id.ToString());
						String icon_small = splitFashionJson(fashionJson["icon1"].Value);
						String icon_big = splitFashionJson(fashionJson["icon2"].Value);
						String zhanJiangPic = splitFashionJson(fashionJson["zhanjiangpic"].Value);
						String headPic = splitFashionJson(fashionJson["headpic"].Value);
						String quanJiangPic = splitFashionJson(fashionJson["quanjiangpic"].Value);
						fashionJson["icon1"].Value = icon_small;
						fashionJson["icon2"].Value = icon_big;
						fashionJson["zhanjiangpic"].Value = zhanJiangPic;
						fashionJson["headpic"].Value = headPic;
						fashionJson["quanjiangpic"].Value = quanJiangPic;
						return fashionJson;
				}
				return null;
		}
}
