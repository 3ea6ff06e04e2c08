/*
 * Drives the hero screens end to end through Play. Each test builds a reply set from the shared
 * area, user and hero fragments with Login, seeds the database with hero, item and language rows,
 * and enters the game with Enter. It then opens a control, clicks paths and checks three things:
 * the dumped screen text, the requests the server received by code, and the root's user info.
 * Replies are keyed by request code, so passing an entry such as '18-9' in Login's extra argument
 * scripts the answer to that request. Several tests strip hero 4's dress_id with Replace so they
 * start with no fashion worn.
 */
using SimpleJSON;
using UnityEngine;
using Xunit;

/// <summary>Line-up, generals list and advance, fashion dress and house, destiny, squad; hero 4 (position 0) is the main hero.</summary>
public class HeroJobsTests
{
    /// <summary>
    /// A single area, id 7, so the login screen has one to select when Enter clicks the enter
    /// button.
    /// </summary>
    const string Area = "'arealist': {'content': {'arealist': [{'id': '7', 'name': 'S7', 'status': 'new'}]}}";
    /// <summary>
    /// Four user heroes with ids 1 to 4. The asserts show position -1 as off stage and position 0
    /// as the main hero. Heroes 1 and 3 share hero_id 101, so hero 3 is the spare copy that the
    /// advance cost counts and the advance reply removes. The name label adds forwardlevel, so hero
    /// 1 at level 2 shows "+2".
    /// </summary>
    const string Heroes = "'herolist': [{'id': '1', 'hero_id': '101', 'position': '1', 'forwardlevel': '2', 'strengthlevel': '5'}, " +
        "{'id': '2', 'hero_id': '102', 'position': '2', 'forwardlevel': '1', 'strengthlevel': '3'}, {'id': '3', 'hero_id': '101', 'position': '-1', 'forwardlevel': '1'}, " +
        "{'id': '4', 'hero_id': '106', 'position': '0', 'forwardlevel': '6', 'strengthlevel': '9', 'dress_id': '501'}]";
    /// <summary>
    /// Each site entry holds the hero_id in one line-up slot, with '0' for an empty slot. The
    /// people bar and the fashion page read copper 9000 and gold 30 from here.
    /// </summary>
    const string User = "'userinfo': {'nickname': 'Liu', 'gender': '0', 'strength': '1200', 'copper': '9000', 'gold': '30', 'site': ['101', '102', '0', '0', '0', '0'], 'level': '30', 'vip': '2'}";
    /// <summary>
    /// Hero 101 at forward level 2 advances into hero 105. The advance page reads the next entry of
    /// heroevolution for the after-advance name and stats, and takes its cost from the forwardstep
    /// entry one below the current level. At level 2 that is 201, and at level 3 it is 202. Heroes
    /// 102 and 106 have 3 stars.
    /// </summary>
    const string HeroRows = "INSERT INTO sg_hero (id, name, stars, quanjiangpic, color, headpic, nation, quality, forwardstep, heroevolution, hp, atk, def, mdef) VALUES " +
        "(101, 'Guan Yu', 5, 'gy', 5, 'h101', 1, 13, '0|200,1|201,2|202,3|203', '0|101,1|101,2|101,3|105,4|105', 1000, 200, 80, 60), " +
        "(102, 'Zhang Fei', 3, 'zf', 3, 'h102', 1, 12, '0|200,1|201,2|202', '', 900, 180, 70, 50), (105, 'Guan Yu II', 5, 'gy2', 5, 'h105', 1, 15, '', '', 1300, 260, 100, 75), (106, 'Liu Bei', 3, 'lb', 3, 'h106', 1, 11, '', '', 800, 150, 60, 40);";

    /// <summary>
    /// Wraps the fragments into one reply object, with the given items in the login reply's
    /// itemlist. `more` is pasted after the login entry, so it must start with a comma. Play turns
    /// the single quotes into double quotes before the server parses them.
    /// </summary>
    static string Login(string items, string more = "")
    {
        return "{" + Area + ", 'login': {'content': {" + User + ", " + Heroes + ", 'itemlist': [" + items + "]}}" + more + "}";
    }

    /// <summary>
    /// Builds one sg_item row of type 14. Its name, intro and picture columns hold f and m pairs,
    /// and these tests only ever see the m values, such as "Red robe" or the texture red_q.
    /// collectattr becomes '3|' plus the last digit of the id: 501 gives '3|1' and 502 gives '3|2'.
    /// recive is the text shown in the ways-to-get panel.
    /// </summary>
    static string Fashion(int id, string name, string attr, string recive)
    {
        // The lower-cased name forms the intro and picture names, so "Red" becomes "about red" and
        // red_q.
        string k = name.ToLower();
        return "(" + id + ", 14, 5, 'f|" + name + " gown,m|" + name + " robe', 'f|x,m|about " + k + "', 'f|x,m|" + k + "_i', 'f|x,m|" + k + "_b', 'f|x,m|" + k + "_z', " +
            "'f|x,m|" + k + "_h', 'f|x,m|" + k + "_q', '" + attr + "', '1|10,2|5', '3|" + id % 10 + "', '" + recive + "')";
    }

    /// <summary>
    /// The shared column list that every Fashion row fills, in this order.
    /// </summary>
    const string FashionCols = "INSERT INTO sg_item (id, type, stars, name, intro, icon1, icon2, zhanjiangpic, headpic, quanjiangpic, attr, growattr, collectattr, recive) VALUES ";

    /// <summary>
    /// The hero rows plus fashions 501, 502 and 503, and language text 10647, which the ways-to-get
    /// panel uses as its title.
    /// </summary>
    static string FashionRows()
    {
        return HeroRows + FashionCols + Fashion(501, "Red", "1|100,2|50", "Arena shop") + ", " + Fashion(502, "Blue", "1|80", "Sign-in") + ", " +
            Fashion(503, "Gold", "1|200", "VIP gift") + "; INSERT INTO sg_language VALUES (10647, 'how to get');";
    }

    /// <summary>
    /// Click runs the game until it is idle, so the Play that comes back has already applied the
    /// login reply.
    /// </summary>
    static Play Enter(string replies, string rows)
    {
        Play p = new Play(replies, rows);
        p.Click("UI Root/V_Login/EnterBtn");
        return p;
    }


    /// <summary>The Generals page as its menu opens it (people bar, then the list).</summary>
    static void Generals(Play p)
    {
        // The people bar opens first. Closing the advance page and the fashion page is later
        // expected to leave both it and the Generals list shown.
        p.Open("C_PeopleInfo").Open("C_Generals");
    }

    /// <summary>
    /// A save request 18-9 goes out only when the line-up changed. Its reply replaces the user's
    /// site, and language text 10266 reports the save.
    /// </summary>
    [Fact]
    public void LineUpSwapsHeroesAndSendsTheNewOrderOnlyWhenChanged()
    {
        // The 18-9 reply carries the swapped order, which is what makes site[0] read 102 after the
        // save.
        string replies = Login("", ", '18-9': {'content': {'userinfo': {'site': ['102', '101', '0', '0', '0', '0']}}}");
        using (Play p = Enter(replies, HeroRows + "INSERT INTO sg_language VALUES (10266, 'line-up saved');"))
        {
            p.Open("C_LineUp");
            // "+2" comes from forwardlevel 2 and "Lv.3" from hero 2's strengthlevel 3.
            Assert.Contains("UI Root/V_LineUp/HeroLineupObj[0]/101/Name: \"Guan Yu +2\"", p.Screen);
            Assert.Contains("UI Root/V_LineUp/HeroLineupObj[1]/102/StrengthLv: \"Lv.3\"", p.Screen);
            p.Click("UI Root/V_LineUp/CloseBtn");
            // The page was opened and closed with no drag, so no save request may go out.
            Assert.Empty(p.Sent("18-9"));
            Assert.DoesNotContain("V_LineUp", p.Screen);

            p.Open("C_LineUp");
            // Drag returns a description of what it did. Comparing it confirms that both slot
            // objects were found before the screen is checked.
            Assert.Equal("dragged UI Root/V_LineUp/HeroLineupObj[0]/101 to UI Root/V_LineUp/HeroLineupObj[1]/102",
                Player.Drag("UI Root/V_LineUp/HeroLineupObj[0]/101", "UI Root/V_LineUp/HeroLineupObj[1]/102"));
            Assert.Contains("UI Root/V_LineUp/HeroLineupObj[0]/102/Name: \"Zhang Fei +1\"", p.Screen);
            Assert.Contains("UI Root/V_LineUp/HeroLineupObj[1]/101/Name: \"Guan Yu +2\"", p.Screen);
            p.Click("UI Root/V_LineUp/CloseBtn");
            // Spaces are stripped before comparing. Empty slots are still sent as "0", so all six
            // entries appear.
            Assert.Equal("[\"102\",\"101\",\"0\",\"0\",\"0\",\"0\"]", p.Sent("18-9")[0]["data"]["site"].ToString().Replace(" ", ""));
            Assert.Equal("102", p.Root.UserInfo["site"][0].Value);
            Assert.Contains("\"line-up saved\"", p.Screen);
            Assert.DoesNotContain("V_LineUp", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void ARefusedLineUpKeepsTheOldOrderAndSaysSo()
    {
        // A reply with status 1 is a refusal, and its empty content gives the user info nothing to
        // replace.
        string replies = Login("", ", '18-9': {'status': 1, 'content': {}}");
        using (Play p = Enter(replies, HeroRows + "INSERT INTO sg_language VALUES (10267, 'line-up not saved');"))
        {
            p.Open("C_LineUp");
            Player.Drag("UI Root/V_LineUp/HeroLineupObj[0]/101", "UI Root/V_LineUp/HeroLineupObj[1]/102");
            p.Click("UI Root/V_LineUp/CloseBtn");
            // The refused save is sent exactly once, and site[0] keeps 101 while text 10267 is
            // shown.
            Assert.Single(p.Sent("18-9"));
            Assert.Equal("101", p.Root.UserInfo["site"][0].Value);
            Assert.Contains("\"line-up not saved\"", p.Screen);
            Assert.DoesNotContain("V_LineUp", p.Screen);
        }
    }

    [Fact]
    public void GeneralsListsTheHeroesAndAnItemOpensInfoStrengthAndAdvance()
    {
        // After the advance, hero 1 is at level 3, hero 3 is listed by id only, the stone count
        // drops to 0 and the purse copper becomes 4000. The asserts expect hero 3 to leave the
        // grid.
        string advance = ", '18-2': {'content': {'herolist': [{'id': '1', 'hero_id': '101', 'position': '1', 'forwardlevel': '3', 'strengthlevel': '5'}, {'id': '3'}], " +
            "'itemlist': [{'id': '11', 'item_id': '301', 'count': '0'}], 'purse': {'copper': '4000'}, 'userinfo': {'site': ['101', '102', '0', '0', '0', '0']}}}";
        // The sg_heroforward columns are id, copper cost, item|count and hero|count. Row 201 asks
        // 5000 copper, 2 of stone 301 and 1 copy of hero 101. Row 202 asks 6000 copper, 3 stones
        // and 1 copy.
        string rows = HeroRows + "INSERT INTO sg_item (id, type, stars, name, icon1) VALUES (301, 3, 2, 'Stone', 'stone');" +
            "INSERT INTO sg_heroforward VALUES (201, '5000', '301|2', '101|1'), (202, '6000', '301|3', '101|1');";
        // One stone is owned, and the dress is removed so no fashion is worn.
        using (Play p = Enter(Login("{'id': '11', 'item_id': '301', 'count': '1'}", advance).Replace(", 'dress_id': '501'", ""), rows))
        {
            Generals(p);
            string item = "UI Root/V_Generals/Grid/0/";
            Assert.Contains("UI Root/V_Generals/Grid/1/Name: \"Zhang Fei\"", p.Screen);
            Assert.Contains("UI Root/V_Generals/Grid/3/Name: \"Liu Bei\"", p.Screen);
            Assert.Contains(item + "Name: \"Guan Yu\"", p.Screen);
            Assert.Contains(item + "ForwardLv: \"+2\"", p.Screen);
            Assert.Contains(item + "Icon [sprite h101]", p.Screen);
            // Stars[4] is the fifth star, shown for 5-star hero 101. The strength button appears
            // and the fashion button is hidden, unlike the main hero in the next test.
            Assert.True(Play.Shown(item + "Stars[4]") && Play.Shown(item + "StrengthBtn") && !Play.Shown(item + "FashionClothBtn"));

            p.Click(item + "IconBtn");
            Assert.Contains("UI Root/V_HeroInfo/Level: \"Lv.5\"", p.Screen);
            p.Click("UI Root/V_HeroInfo/CloseBtn");
            p.Click(item + "StrengthBtn");
            Assert.Contains("UI Root/V_HeroStrength/Name: \"Guan Yu\"", p.Screen);
            p.Click("UI Root/V_HeroStrength/CloseBtn");
            // Closing the strength page leaves the people bar open underneath.
            Assert.True(Play.Shown("UI Root/V_PeopleInfo"));

            // Opening the advance page hides the Generals list.
            p.Click(item + "LvUpBtn");
            string adv = "UI Root/V_GeneralsAdvanced/";
            Assert.False(Play.Shown("UI Root/V_Generals"));
            // Index 0 holds the current hero and index 1 the hero after the advance. 1000 is hero
            // 101's hp, while "Guan Yu II" and 260 belong to hero 105.
            Assert.Contains(adv + "RightBody/Name[1]: \"Guan Yu II\"", p.Screen);
            Assert.Contains(adv + "Hp[0]: \"1000\"", p.Screen);
            Assert.Contains(adv + "RightBody/Attack[1]: \"260\"", p.Screen);
            // At level 2 the cost is row 201: 5000 copper and stones "1/2", with 1 owned of 2
            // needed. The second cost item is a copy of hero 101, shown with its head picture
            // h101.
            Assert.Contains(adv + "CostMoney: \"5000\"", p.Screen);
            Assert.Contains(adv + "Items[0]/ItemNums[0]: \"1/2\"", p.Screen);
            Assert.Contains(adv + "Items[1]/ItemIcons[1] [sprite h101]", p.Screen);

            // The request names the user hero id, not the hero_id.
            p.Click(adv + "AdvancedBtn");
            Assert.Equal("1", p.Sent("18-2")[0]["data"]["user_hero_id"].Value);
            // Runs the engine for one second before the refreshed page and the success popup are
            // read.
            Player.Run(1f);
            // Now at level 3, the next step shows "+4" and row 202's 6000. Hero copies read "0/1"
            // because hero 3 is gone and hero 1 itself does not count.
            Assert.Contains(adv + "RightBody/ForwardLevel[1]: \"+4\"", p.Screen);
            Assert.Contains(adv + "CostMoney: \"6000\"", p.Screen);
            Assert.Contains(adv + "Items[1]/ItemNums[1]: \"0/1\"", p.Screen);
            // The reply's purse copper replaces the login's 9000.
            Assert.Equal("4000", p.Root.UserInfo["copper"].Value);
            Assert.Contains(adv + "HeroAdvanceSuccess(Clone)/Name: \"Guan Yu\"", p.Screen);
            p.Click(adv + "HeroAdvanceSuccess(Clone)/CloseBtn");
            p.Click(adv + "ReturnBtn");
            Assert.DoesNotContain("V_GeneralsAdvanced", p.Screen);
            Assert.True(Play.Shown("UI Root/V_Generals") && Play.Shown("UI Root/V_PeopleInfo"));
            Assert.Contains("UI Root/V_PeopleInfo/Coin: \"4000\"", p.Screen);
            // The list is rebuilt on return. Hero 3 has been dropped, so hero 4 moves from slot 3
            // to slot 2.
            Assert.Contains(item + "ForwardLv: \"+3\"", p.Screen);
            Assert.Contains("UI Root/V_Generals/Grid/2/Name: \"Liu Bei\"", p.Screen);
            Assert.DoesNotContain("UI Root/V_Generals/Grid/3/", p.Screen);
            // Reopening reads the new level's cost, not the one from before the advance.
            p.Click(item + "LvUpBtn");
            Assert.Contains(adv + "CostMoney: \"6000\"", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void ALowStarHeroOnStageCannotAdvanceTheMainHeroStopsAtSix()
    {
        // No dress is worn. Text 10191 is the refusal shown for a hero with too few stars.
        using (Play p = Enter(Login("").Replace(", 'dress_id': '501'", ""), HeroRows + "INSERT INTO sg_language VALUES (10191, 'needs four stars');"))
        {
            Generals(p);
            string g = "UI Root/V_Generals/Grid/";
            // Slot 3 is the main hero at position 0. It gets the fashion button instead of
            // strength, and it is on stage. Slot 2 is hero 3 at position -1, which is not.
            Assert.True(Play.Shown(g + "3/FashionClothBtn") && !Play.Shown(g + "3/StrengthBtn") && Play.Shown(g + "3/OnStageLabelObj"));
            Assert.False(Play.Shown(g + "2/OnStageLabelObj"));
            // Hero 102 has 3 stars and is on stage, so the advance page does not open.
            p.Click(g + "1/LvUpBtn");
            Assert.Contains("\"needs four stars\"", p.Screen);
            Assert.DoesNotContain("V_GeneralsAdvanced", p.Screen);
            // The main hero at forward level 6 gets the top-level view, and the advance body stays
            // hidden.
            p.Click(g + "3/LvUpBtn");
            Assert.True(Play.Shown("UI Root/V_GeneralsAdvanced/ToTop") && !Play.Shown("UI Root/V_GeneralsAdvanced/RightBody"));
        }
    }

    [Fact]
    public void PeopleBarShowsTheLoginsPlayer()
    {
        // Every value on the bar comes straight from the login's userinfo.
        using (Play p = Enter(Login(""), HeroRows))
        {
            p.Open("C_PeopleInfo");
            string v = "UI Root/V_PeopleInfo/";
            Assert.Contains(v + "Name: \"Liu\"", p.Screen);
            Assert.Contains(v + "Level: \"30\"", p.Screen);
            Assert.Contains(v + "VipLevel: \"2\"", p.Screen);
            Assert.Contains(v + "Coin: \"9000\"", p.Screen);
            Assert.Contains(v + "Gold: \"30\"", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void FashionDressShowsTheWornFashionAndTakesItOff()
    {
        // Item 21, fashion 501, is worn by user hero 4 at strength level 2. Item 22, fashion 502,
        // is owned but not worn, and fashion 503 is not owned.
        string items = "{'id': '21', 'item_id': '501', 'count': '1', 'hero_id': '4', 'strengthlevel': '2'}, {'id': '22', 'item_id': '502', 'count': '1'}";
        // The 18-11 reply clears hero 4's dress_id and item 21's hero_id.
        string off = ", '18-11': {'content': {'herolist': [{'id': '4', 'hero_id': '106', 'position': '0', 'dress_id': '0'}], 'itemlist': [{'id': '21', 'item_id': '501', 'count': '1', 'hero_id': '0'}]}}";
        using (Play p = Enter(Login(items, off), FashionRows()))
        {
            p.Open("C_FashionDress");
            string v = "UI Root/V_FashionDress/";
            Assert.Contains(v + "Copper: \"9000\"", p.Screen);
            // The role picture uses 501's m picture red_q. After the dress is taken off it falls
            // back to the hero's own lb.
            Assert.Contains(v + "RoleHeroPic [texture DialogHead/red_q]", p.Screen);
            Assert.Contains(v + "FashionDressName: \"Red robe\"", p.Screen);
            // "+2" is item 21's strengthlevel.
            Assert.Contains(v + "FashionLevel: \"+2\"", p.Screen);
            // "+120" matches attr 100 plus growattr 10 for each of the 2 strength levels.
            Assert.Contains(v + "Attr[0]: \"+120\"", p.Screen);
            // The info panel's rows exist only after ShowDressInfoView is clicked.
            Assert.DoesNotContain(v + "DressInfoView/Attr_Panel[0]", p.Screen);
            p.Click(v + "ShowDressInfoView");
            Assert.Contains(v + "DressInfoView/Attr_Panel[0]: \"+120\"", p.Screen);
            Assert.Contains(v + "DressInfoView/Fashionintro: \"about red\"", p.Screen);
            p.Click(v + "DressInfoView/FashionInfoCloseBtn");
            Assert.False(Play.Shown(v + "DressInfoView"));

            // Taking the dress off sends both the item's and the hero's user ids, then clears the
            // hero's dress data.
            p.Click(v + "DisChargeBtn");
            Assert.Equal("21", p.Sent("18-11")[0]["data"]["user_item_id"].Value);
            Assert.Equal("4", p.Sent("18-11")[0]["data"]["user_hero_id"].Value);
            Assert.Contains(v + "RoleHeroPic [texture DialogHead/lb]", p.Screen);
            Assert.DoesNotContain(v + "FashionDressName: \"Red robe\"", p.Screen);
            Assert.Null(p.Root.heroService.RoleHeroInfo.getDressdata());

            // Each side page hides the dress page, so the test opens the dress page again before
            // the next click.
            p.Click(v + "StrengthBtn");
            Assert.NotNull(p.Root.MVCManagerInc.get_model("C_FashionStrength"));
            Assert.False(Play.Shown("UI Root/V_FashionDress"));
            p.Open("C_FashionDress");
            p.Click(v + "AddFashionDressBtn");
            Assert.NotNull(p.Root.MVCManagerInc.get_model("C_FashionList"));
            p.Open("C_FashionDress");
            // Closing returns to the Generals list with the people bar still shown.
            p.Click(v + "CloseBtn");
            Assert.DoesNotContain("V_FashionDress", p.Screen);
            Assert.True(Play.Shown("UI Root/V_Generals") && Play.Shown("UI Root/V_PeopleInfo"));
            p.NoErrors();
        }
    }

    [Fact]
    public void FashionHouseMarksOwnedFashionsAndOffersTryOnAndWaysToGet()
    {
        string items = "{'id': '21', 'item_id': '501', 'count': '1', 'hero_id': '4', 'strengthlevel': '2'}, {'id': '22', 'item_id': '502', 'count': '1'}";
        using (Play p = Enter(Login(items), FashionRows()))
        {
            p.Open("C_FashionDress");
            p.Click("UI Root/V_FashionDress/FashionHouseBtn");
            Assert.False(Play.Shown("UI Root/V_FashionDress"));
            // The clones follow the row order 501, 502, 503. The second and third carry the
            // suffixes #1 and #2.
            string g = "UI Root/V_FashionDressHouse/FashionGuid/FashionHouseItem(Clone)";
            Assert.Contains(g + "/FashionName: \"Red robe\"", p.Screen);
            Assert.Contains(g + "#2/DressPic [texture DialogHead/gold_q]", p.Screen);
            // "2" is 502's collectattr '3|2'.
            Assert.Contains(g + "#1/Attrs[0]: \"2\"", p.Screen);
            // 501 is worn and marked current and active, with nothing to get. 502 is owned but not
            // worn, so it is active and has no try-on. 503 is not owned, so it is inactive and
            // offers both try-on and ways to get.
            Assert.True(Play.Shown(g + "/CurrentDress") && Play.Shown(g + "/ActivedIcon") && !Play.Shown(g + "/GoToGetBtn"));
            Assert.True(!Play.Shown(g + "#1/CurrentDress") && Play.Shown(g + "#1/ActivedBg") && !Play.Shown(g + "#1/TryDressBtn"));
            Assert.True(Play.Shown(g + "#2/UnActivedBg") && Play.Shown(g + "#2/GoToGetBtn") && Play.Shown(g + "#2/TryDressBtn"));

            p.Click(g + "#2/TryDressBtn");
            Assert.Contains("UI Root/FashionHouseTryDress(Clone)/TryDressPic [texture DialogHead/gold_q]", p.Screen);
            p.Click("UI Root/FashionHouseTryDress(Clone)/CloseTryDressBtn");
            Assert.DoesNotContain("FashionHouseTryDress", p.Screen);
            p.Click(g + "#2/GoToGetBtn");
            // The title is text 10647, and the body is 503's recive column.
            Assert.Contains("UI Root/ToGetPanel(Clone)/Title: \"how to get\"", p.Screen);
            Assert.Contains("UI Root/ToGetPanel(Clone)/Recive: \"VIP gift\"", p.Screen);
            p.Click("UI Root/ToGetPanel(Clone)/CloseBtn");
            p.Click("UI Root/V_FashionDressHouse/CloseBtn");
            Assert.DoesNotContain("V_FashionDressHouse", p.Screen);
            // Closing the house brings the dress page back with 501 still worn.
            Assert.Contains("UI Root/V_FashionDress/FashionDressName: \"Red robe\"", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void WithoutFashionsTheRoleWearsItsOwnLookAndNothingIsOwned()
    {
        // With no items and no dress_id, the role wears its own picture and every fashion offers a
        // try-on.
        using (Play p = Enter(Login("").Replace(", 'dress_id': '501'", ""), FashionRows()))
        {
            p.Open("C_FashionDress");
            Assert.Contains("UI Root/V_FashionDress/RoleHeroPic [texture DialogHead/lb]", p.Screen);
            Assert.DoesNotContain("FashionDressName:", p.Screen);
            p.Click("UI Root/V_FashionDress/FashionHouseBtn");
            string g = "UI Root/V_FashionDressHouse/FashionGuid/FashionHouseItem(Clone)";
            Assert.True(Play.Shown(g + "/TryDressBtn") && Play.Shown(g + "#1/TryDressBtn") && Play.Shown(g + "#2/TryDressBtn"));
            Assert.False(Play.Shown(g + "/CurrentDress"));
        }
    }

    [Fact]
    public void SquadShowsTheMainHeroAndTheSelectedHerosEquipment()
    {
        // Item 31, blade 701, is on the main hero at strength 4, and item 32, seal 702, is on hero
        // 1. The modules entry is placed at the front of the login content and turns
        // treasurestrength off.
        string replies = Login("{'id': '31', 'item_id': '701', 'count': '1', 'hero_id': '4', 'strengthlevel': '4'}, {'id': '32', 'item_id': '702', 'count': '1', 'hero_id': '1'}")
            .Replace("'login': {'content': {", "'login': {'content': {'modules': {'treasurestrength': false}, ");
        // Blade 701 has suit 3 and category 1, and seal 702 has category 5. The asserts place
        // category 1 in Equips[0] and category 5 in Equips[4].
        string rows = HeroRows + "INSERT INTO sg_item (id, type, stars, name, icon1, suit_id, category) VALUES (701, 1, 4, 'Blade', 'blade', 3, 1), (702, 11, 3, 'Seal', 'seal', 0, 5);" +
            "INSERT INTO sg_language VALUES (10071, 'not open yet');";
        using (Play p = Enter(replies.Replace(", 'dress_id': '501'", ""), rows))
        {
            p.Open("C_Squad");
            string s = "UI Root/V_Squad/";
            Assert.Contains("Liu Bei\"", p.Screen);
            Assert.Contains(s + "Equips[0]/Icon/Name: \"Blade\"", p.Screen);
            Assert.Contains(s + "Equips[0]/Icon/StrengthLv: \"4\"", p.Screen);
            Assert.Contains(s + "Equips[0]/Icon [sprite blade]", p.Screen);
            // The suit effect shows because the blade's suit_id is not 0. Slot 4 is empty for the
            // main hero.
            Assert.True(Play.Shown(s + "Equips[0]/Icon/SuitEffect") && !Play.Shown(s + "Equips[4]/Icon"));
            p.Click(s + "Equips[0]/IconBtn");
            // A suit piece opens C_EquipInfo with a model of type M_SuitEquipInfo.
            Assert.IsType<M_SuitEquipInfo>(p.Root.MVCManagerInc.get_model("C_EquipInfo"));

            // With treasurestrength off, the empty treasure slot shows text 10071 and opens no
            // change page. The equipment slot at index 1 does open it.
            p.Click(s + "Equips[4]/AddBtn");
            Assert.Contains("\"not open yet\"", p.Screen);
            Assert.Null(p.Root.MVCManagerInc.get_control("C_ChangeEquip"));
            p.Click(s + "Equips[1]/AddBtn");
            Assert.True(Play.Shown("UI Root/V_ChangeEquip"));

            // The second icon in the grid selects hero 1. Its seal fills slot 4, and slot 0 is
            // left with neither the blade nor a background.
            p.Click(s + "IconGrid/V_SquadIconItem(Clone)#1/IconBtn");
            Assert.Contains(s + "Equips[4]/Icon/Name: \"Seal\"", p.Screen);
            Assert.DoesNotContain("\"Blade\"", p.Screen);
            Assert.DoesNotMatch(@"Equips\[0\]/.*IconBg", p.Screen);
            p.Click(s + "Equips[4]/IconBtn");
            Assert.NotNull(p.Root.MVCManagerInc.get_model("C_TreasureInfo"));
            p.NoErrors();
        }
    }

    /// <summary>Fetter slots: nothing in src/ fills them, their caller is outside this code.</summary>
    [Fact]
    public void SquadFetterSlotsOpenHeroInfoOrChangeHero()
    {
        using (Play p = Enter(Login(""), HeroRows))
        {
            p.Open("C_Squad");
            // The fetter slots are filled by hand through the control's view. initIcon with hero
            // data shows that hero, and with null it shows the add object.
            V_Squad v = (p.Root.MVCManagerInc.get_control("C_Squad") as C_Squad).Viewer;
            // loadDataByBackId takes the user hero id, so "2" gives hero 102's data.
            v.Jibans[0].initIcon(false, p.Root.heroService.loadDataByBackId("2"));
            v.Jibans[1].initIcon(false, null);
            string s = "UI Root/V_Squad/";
            Assert.Contains(s + "Jibans[0]/HeroName: \"Zhang Fei\"", p.Screen);
            Assert.True(Play.Shown(s + "Jibans[1]/AddObj") && !Play.Shown(s + "Jibans[0]/AddObj"));
            // A filled slot opens that hero's info. The empty slot's add button opens the
            // change-hero page.
            p.Click(s + "Jibans[0]/IconBtn");
            Assert.Contains("UI Root/V_HeroInfo/Name: \"Zhang Fei\"", p.Screen);
            p.Click("UI Root/V_HeroInfo/CloseBtn");
            p.Click(s + "Jibans[1]/AddBtn");
            Assert.True(Play.Shown("UI Root/V_ChangeHero"));
            p.NoErrors();
        }
    }
}
