/*
 * Keeps the player's heroes in one list merged from herolist records, with RoleHeroInfo as the
 * list entry for the main hero. updateHeroList must run before the lookups can see server heroes.
 * addHero appends reward heroes that have no server id.
 */
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// 武将数据：样本武将（sg_hero）、玩家的武将（回包的 herolist）、阵容查询、进阶材料表（sg_heroforward）
/// </summary>
public class HeroService
{
    /// <summary>
    /// 主角：herolist 中 position 为 0 的武将（阵上的 > 0，不在阵上的 < 0）
    /// </summary>
    public Hero RoleHeroInfo = new Hero();

    private MainCore _root;
    private List<Hero> heroList = new List<Hero>();

    public HeroService(MainCore root)
    {
        _root = root;
    }

    /// <summary>
    /// 样本武将（没有这一行时数据为空）
    /// </summary>
    public Hero LoadSampleById(string id)
    {
        Hero hero = new Hero();
        hero.setData(_root.getData("sg_hero", id));
        return hero;
    }

    /// <summary>
    /// 合并回包的 herolist：按 id 更新或加入；只有 id 没有 hero_id 的一项表示该武将已没有
    /// </summary>
    public void updateHeroList(JSONNode content)
    {
        JSONArray list = content["herolist"] as JSONArray;
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            JSONNode back = list[i];
            Hero hero = findByBackId(back["id"].Value);
            // A record without hero_id removes the hero; if no hero has that id, Remove is given
            // null and changes nothing.
            if (back["hero_id"].AsInt == 0)
            {
                heroList.Remove(hero);
                continue;
            }
            if (hero == null)
            {
                // RoleHeroInfo is reused only while it has no back id, so the first position-0
                // record fills that shared object in place and later ones get a new Hero.
                hero = RoleHeroInfo.getBackId() == string.Empty && back["position"].AsInt == 0 ? RoleHeroInfo : new Hero();
                heroList.Add(hero);
            }
            // The sample row is reloaded only when the hero id changes, for example for a new
            // entry whose id is still 0.
            if (hero.getId() != back["hero_id"].AsInt)
            {
                hero.setData(_root.getData("sg_hero", back["hero_id"].Value));
            }
            // The record is applied last, so the cached forward level and dress data are refreshed
            // from it.
            hero.setBackData(back);
        }
    }

    /// <summary>
    /// 奖励得到的武将（还没有服务器的 id）
    /// </summary>
    public void addHero(string heroId)
    {
        Hero hero = LoadSampleById(heroId);
        JSONNode back = new JSONClass();
        back["hero_id"] = heroId;
        // Position -1 puts the hero off the lineup, so getHerosByHeroId with free set to true
        // returns it.
        back["position"] = "-1";
        hero.setBackData(back);
        heroList.Add(hero);
    }

    /// <summary>
    /// 玩家的武将（新对象），没有时为 null
    /// </summary>
    public Hero loadDataByBackId(string backId)
    {
        Hero hero = findByBackId(backId);
        return hero == null ? null : hero.copy();
    }

    /// <summary>
    /// 阵容（UserInfo["site"] 的一项，武将样本 id）中的武将：优先阵上的（含主角），没有时为 null
    /// </summary>
    public Hero getLineupHeroBySampleId(string id)
    {
        Hero found = null;
        foreach (Hero hero in heroList)
        {
            // An off-lineup match is kept only until a lineup match is found, and among lineup
            // matches the last one wins. Example: positions -1, then 2, then -3 return the hero at
            // 2.
            if (hero.getId().ToString() == id && (found == null || hero.getPosition() >= 0))
            {
                found = hero;
            }
        }
        return found;
    }

    /// <summary>
    /// 玩家拥有的某样本武将；free 为真时只要不在阵上的（position < 0，可作进阶材料的）
    /// </summary>
    public List<Hero> getHerosByHeroId(string heroId, bool free)
    {
        List<Hero> list = new List<Hero>();
        foreach (Hero hero in heroList)
        {
            if (hero.getId().ToString() == heroId && (!free || hero.getPosition() < 0))
            {
                list.Add(hero);
            }
        }
        return list;
    }

    /// <summary>
    /// 玩家的全部武将（武将列表）
    /// </summary>
    public List<Hero> getAllHeros()
    {
        return heroList;
    }

    public List<Hero> getAllHerosPositionGreaterThanZero()
    {
        return heroList.FindAll(hero => hero.getPosition() > 0);
    }

    /// <summary>
    /// 进阶材料表 sg_heroforward 的一行（copper, items, card），没有时为 null
    /// </summary>
    public JSONNode getHeroForwardData(string forwardId)
    {
        return _root.getData("sg_heroforward", forwardId);
    }

    private Hero findByBackId(string backId)
    {
        return heroList.Find(hero => hero.getBackId() == backId);
    }
}
