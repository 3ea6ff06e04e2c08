/*
 * Drives each activity screen end to end. Start logs in against canned server replies and a
 * database of language, item, hero and VIP rows. A test then opens a controller, clicks view
 * paths, and checks the rendered screen text, the requests sent and the player's data. Replies are
 * keyed by request code. An array answers successive requests of that code in order and repeats
 * its last entry after that, which is how a test scripts the opening reply and then the action's
 * reply. Several tests also advance time to check countdowns and spins.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Daily and limited-time activities, VIP, and the shared icon, tips and reward window.</summary>
public class ActivitiesTests
{
    /// <summary>
    /// Replies for the two login codes every test needs: one server area, and a user at VIP 2 with
    /// 1000 copper and 500 gold, which later assertions build on (VIPLevel 2, the VIP 2 welfare
    /// row).
    /// </summary>
    const string Login = "'arealist': {'content': {'arealist': [{'id': '1', 'name': 'S1', 'status': 'new'}]}}, " +
        "'login': {'content': {'userinfo': {'nickname': 'Liu Bei', 'vip': '2', 'copper': '1000', 'gold': '500'}}}";
    /// <summary>
    /// Language texts the assertions expect once placeholders are filled, e.g. 'Day $X$' with day 2
    /// gives "Day 2". Items 20001 Herb and 20002 Scroll and hero 101 Guan Yu are what the reward
    /// strings point at. The sg_vip rows 2 and 3 feed the VIP screens.
    /// </summary>
    const string Rows = "INSERT INTO sg_language VALUES (10012, 'Day $X$'), (10013, 'Login day $X$'), (10014, 'Silver'), (10015, 'Gold'), (10048, 'Owned $X$'), " +
        "(10257, 'Ended'), (10258, 'd '), (10259, 'h '), (10260, 'm '), (10261, 's'), (10519, 'Silver buys'), (10573, 'Drawing'), (10574, '$X$ won '), " +
        "(10575, '$X$. $Name$ $Num$'), (10576, 'Free in '), (10578, 'Score: '), (10579, ' gold'), (10700, ' offer');" +
        "INSERT INTO sg_item (id, type, stars, name, intro, icon1) VALUES (20001, 3, 3, 'Herb', 'Heals', 'herb'), (20002, 3, 4, 'Scroll', 'Old', 'scroll'), (501, 14, 5, 'f|Red gown,m|Red robe', '', 'f|x,m|red_i');" +
        "INSERT INTO sg_hero (id, name, stars, headpic) VALUES (101, 'Guan Yu', 5, 'guanyu');" +
        "INSERT INTO sg_vip (id, intro, welfare) VALUES (2, 'VIP 2 intro', 'resource|0|5000,hero|101|1,item|20001|3'), (3, 'VIP 3 intro', 'item|20002|1');";

    /// <summary>
    /// Joins Login with the test's replies into one JSON object and logs in by clicking the enter
    /// button; an empty string adds no replies. Any code with no reply is answered with status 1
    /// and empty content.
    /// </summary>
    static Play Start(string replies)
    {
        Play p = new Play("{" + Login + (replies == "" ? "" : ", " + replies) + "}", Rows);
        p.Click("UI Root/V_Login/EnterBtn");
        return p;
    }


    [Fact]
    public void SignInClaimsADayShowsTheRewardAndClosesToHome()
    {
        // Days with status finished, completed and inprogress become grid items 0, 1 and 2: only
        // day 2 is claimable, day 1 shows no button and day 3 shows its button switched off. Day 3
        // names item 99999, which has no sg_item row, yet its count 3 is still expected on screen.
        string replies = "'30-1': {'content': {'successionslist': [{'day': '1', 'status': 'finished', 'rewarddata': '1|0|100'}, " +
            "{'day': '2', 'status': 'completed', 'rewarddata': '3|20001|2,4|101|1'}, {'day': '3', 'status': 'inprogress', 'rewarddata': '3|99999|3,1|1|10'}]}}, " +
            "'30-3': {'content': {'rewards': '3|20001|2,4|101|1', 'successionslist': [{'day': '1', 'status': 'finished'}, {'day': '2', 'status': 'finished'}, {'day': '3', 'status': 'inprogress'}]}}";
        using (Play p = Start(replies).Open("C_SignIn"))
        {
            const string V = "UI Root/V_SignIn/Grid/";
            Assert.Contains(V + "item1/Name: \"Day 2\"", p.Screen);
            Assert.Contains(V + "item1/Grid/icon0/Name: \"Herb\"", p.Screen);
            Assert.Contains(V + "item2/ReceiveBtn [button off]", p.Screen);
            Assert.Contains(V + "item2/Grid/icon0/Nums: \"3\"", p.Screen);
            Assert.Contains(V + "item2/Grid/icon1/Name: \"Gold\"", p.Screen);
            Assert.False(Play.Shown(V + "item0/ReceiveBtn"));
            // The claim sends day 2, and the reply's rewards '3|20001|2' put two Herbs in the bag
            // and open the reward window.
            p.Click(V + "item1/ReceiveBtn");
            Assert.Equal("2", p.Sent("30-3")[0]["data"]["day"].Value);
            Assert.Contains("UI Root/V_SignIn/V_RewardWindow(Clone)/Grid/icon/Name: \"Herb\"", p.Screen);
            Assert.False(Play.Shown(V + "item1/ReceiveBtn"));
            Assert.Equal(2, p.Root.BagDataInc.getGoodsByItemId(20001)[0].getCount());
            // The window's second icon is hero 101, so clicking it is expected to open hero info
            // rather than item tips.
            p.Click("UI Root/V_SignIn/V_RewardWindow(Clone)/Grid/icon#1/IconBtn");
            Assert.Contains("UI Root/V_HeroInfo/Name: \"Guan Yu\"", p.Screen);
            p.Click("UI Root/V_SignIn/V_RewardWindow(Clone)/ConfirmBtn");
            Assert.DoesNotContain("V_RewardWindow", p.Screen);
            p.Click("UI Root/V_SignIn/CloseBtn");
            Assert.DoesNotContain("V_SignIn", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void LoginDaysClaimsADayAndRefreshesTheRedDot()
    {
        // Same flow for login days under code 30-2; the extra 11-4 reply answers the single
        // follow-up request the claim is expected to make.
        string replies = "'30-1': {'content': {'logindayslist': [{'day': '1', 'status': 'finished', 'rewarddata': '1|0|100'}, {'day': '2', 'status': 'completed', 'rewarddata': '3|20002|1'}]}}, " +
            "'30-2': {'content': {'rewards': '3|20002|1', 'logindayslist': [{'day': '1', 'status': 'finished'}, {'day': '2', 'status': 'finished'}]}}, '11-4': {'content': {}}";
        using (Play p = Start(replies).Open("C_LoginDays"))
        {
            Assert.Contains("UI Root/V_LoginDays/Grid/item1/Name: \"Login day 2\"", p.Screen);
            p.Click("UI Root/V_LoginDays/Grid/item1/ReceiveBtn");
            Assert.Equal("2", p.Sent("30-2")[0]["data"]["day"].Value);
            Assert.Single(p.Sent("11-4"));
            Assert.Contains("UI Root/V_LoginDays/V_RewardWindow(Clone)/Grid/icon/Name: \"Scroll\"", p.Screen);
            Assert.False(Play.Shown("UI Root/V_LoginDays/Grid/item1/ReceiveBtn"));
            p.NoErrors();
        }
    }

    [Fact]
    public void LimitShopShowsThePeriodAndBuysAnItem()
    {
        // Template for two offers: the first (status true) stays buyable with $C left, and the
        // second (status false) shows a disabled buy button.
        const string Item = "{'rewarddata': '3|20001|5', 'desc': 'Five herbs', 'cost': '100', 'discountcost': '60', 'counts': '$C', 'resourcetype': '1', 'status': true}, " +
            "{'rewarddata': '3|20002|1', 'desc': 'A scroll', 'cost': '500', 'discountcost': '300', 'counts': '0', 'resourcetype': '0', 'status': false}";
        // The first reply opens the shop with 3 left; the second answers the purchase with 2 left,
        // and its purse and rewards set the values checked afterwards.
        string replies = "'38-24': [{'content': {'starttime': '1700000000', 'endtime': '1700604800', 'remaintime': '90061', 'tag': '1', 'shoplist': [" + Item.Replace("$C", "3") + "]}}, " +
            "{'content': {'starttime': '1700000000', 'endtime': '1700604800', 'remaintime': '90000', 'tag': '2', 'rewards': '1|0|10000,1|5|10,3|20001|5', 'purse': {'copper': '3000', 'physical': '50'}, 'shoplist': [" + Item.Replace("$C", "2") + "]}}]";
        using (Play p = Start(replies).Open("C_LimitShop"))
        {
            const string V = "UI Root/V_LimitShop/";
            Assert.Contains(V + "time: \"2023-11-15 06:13 ~ 2023-11-22 06:13\"", p.Screen);
            // remaintime 90061 = 86400 + 3600 + 60 + 1, shown as one day, hour, minute and second.
            Assert.Contains(V + "restTime: \"1d 1h 1m 1s\"", p.Screen);
            Assert.Contains(V + "grid/V_LimitShopItem(Clone)/titleName: \"Herb offer\"", p.Screen);
            Assert.Contains(V + "grid/V_LimitShopItem(Clone)/previousCostType [sprite w_0202]", p.Screen);
            Assert.Contains(V + "grid/V_LimitShopItem(Clone)#1/buyBtn [button off]", p.Screen);
            // After one second the countdown stands at 90060, so the seconds part reads 0s.
            Player.Run(1);
            Assert.Contains(V + "restTime: \"1d 1h 1m 0s\"", p.Screen);
            p.Click(V + "grid/V_LimitShopItem(Clone)/buyBtn");
            Assert.Equal("0", p.Sent("38-24")[1]["data"]["index"].Value);
            Assert.Contains(V + "grid/V_LimitShopItem(Clone)/num: \"2\"", p.Screen);
            Assert.Contains(V + "V_RewardWindow(Clone)/Grid/icon#1/Name: \"Herb\"", p.Screen);
            // Stamina goes from the purse's 50 to 60 through '1|5|10', and copper becomes the
            // purse's 3000 plus the 10000 of '1|0|10000' = 13000.
            Assert.Contains(V + "V_RewardWindow(Clone)/OldTili: \"50\"", p.Screen);
            Assert.Contains(V + "V_RewardWindow(Clone)/NewTili: \"60\"", p.Screen);
            Assert.Equal("13000", p.Root.UserInfo["copper"].Value);
            p.NoErrors();
        }
    }

    [Fact]
    public void BuyPropKeepsTheCountWithinItsLimitsAndHandsItOn()
    {
        // Only login replies here: the buy dialog is opened by calling show_buy_prop on the shop
        // model directly with one offer.
        using (Play p = Start(""))
        {
            p.Open("C_Shop");
            (p.Root.MVCManagerInc.get_model("C_Shop") as M_Shop).show_buy_prop(SimpleJSON.JSON.Parse("{\"id\": \"7\", \"maxratio\": \"3\", \"maxbuynums\": \"12\", \"buynums\": \"1\", \"gold\": \"10\", \"name\": \"Stamina\", \"item_id\": \"20001\"}"));
            Player.RunUntilIdle();
            const string V = "UI Root/V_LimitShopBuyProp(Clone)/";
            // With buynums 1 already bought, the expected prices fit 10 gold times the purchase's
            // ordinal capped at maxratio 3: one more costs 20, two cost 20 + 30 = 50, and eleven
            // cost 20 + 30 × 10 = 320.
            Assert.Contains(V + "PropPrice: \"20\"", p.Screen);
            Assert.Contains(V + "PropNums: \"Owned 0\"", p.Screen);
            // Decreasing at 1 keeps 1, so the count does not drop below one.
            p.Click(V + "PropDecBtn");
            Assert.Contains(V + "BuyPropNums: \"1\"", p.Screen);
            p.Click(V + "PropAddBtn");
            Assert.Contains(V + "BuyPropNums: \"2\"", p.Screen);
            Assert.Contains(V + "PropPrice: \"50\"", p.Screen);
            // Adding ten from 2 stops at 11, which is maxbuynums 12 minus the 1 already bought.
            p.Click(V + "PropAddTenBtn");
            Assert.Contains(V + "BuyPropNums: \"11\"", p.Screen);
            Assert.Contains(V + "PropPrice: \"320\"", p.Screen);
            // Taking ten from 11 lands back on the minimum of 1.
            p.Click(V + "PropDecTenBtn");
            Assert.Contains(V + "BuyPropNums: \"1\"", p.Screen);
            p.Click(V + "PropAddBtn");
            // The confirm writes its purchase to the console, so Console.Out is redirected to
            // capture it and restored in finally even if the click throws.
            StringWriter log = new StringWriter();
            TextWriter console = System.Console.Out;
            System.Console.SetOut(log);
            try { p.Click(V + "PropConfirmBtn"); }
            finally { System.Console.SetOut(console); }
            Assert.DoesNotContain("V_LimitShopBuyProp", p.Screen);
            Assert.Contains("Shop: buy offer 7 x2", log.ToString());
            p.NoErrors();
        }
    }

    [Fact]
    public void LimitLotteryDrawsOneAndTenAndRefusesClicksWhileSpinning()
    {
        // Fields shared by both replies: freeremaintime 3600 is expected as "01:00:00", and cost
        // 20 as "20 gold".
        const string Common = "'cost': '20', 'freeremaintime': '3600', 'freestatus': false, 'remaintime': '86400', 'rewardlist': [{'nickname': 'Cao Cao', 'rewardinfo': '4|101|1'}], ";
        const string Rank = "'ranklist': {'my': {'score': '$S'}, 'top': [{'userinfo': {'gender': '1', 'nickname': 'Cao Cao'}, 'score': '120'}]}";
        // Eight silver cells, then a Scroll, so the Scroll is cell 8, the index the draw reply
        // names.
        string cells = "'rewarddata': [" + string.Join(", ", System.Linq.Enumerable.Repeat("{'rewards': '1|0|100'}", 8)) + ", {'rewards': '3|20002|1'}]";
        // The opening reply carries score 30; the one-draw reply carries score 40 and 480 gold. A
        // third request gets this second entry again, since the last array entry repeats.
        string replies = "'38-20': [{'content': {" + Common + cells + ", " + Rank.Replace("$S", "30") + "}}, " +
            "{'content': {" + Common + "'rewards': '3|20002|1', 'purse': {'gold': '480'}, 'index': '8', " + Rank.Replace("$S", "40") + "}}]";
        using (Play p = Start(replies).Open("C_LimitLottery"))
        {
            const string V = "UI Root/V_LimitLottery/";
            Assert.Contains(V + "8/Name: \"Scroll\"", p.Screen);
            Assert.Contains(V + "ScoreRankInfo [list \"1. [ff80c0]Cao Cao 120\"]", p.Screen);
            Assert.Contains(V + "RewardInfo [list \"Cao Cao won [ff9600]Guan Yu\"]", p.Screen);
            Assert.Contains(V + "FreeTimes: \"Free in 01:00:00\"", p.Screen);
            Assert.Contains(V + "CostGold: \"20 gold\"", p.Screen);
            p.Click(V + "HelpBtn");
            Assert.True(Play.Shown(V + "HelpObj"));
            p.Click(V + "HelpObj/HelpCloseBtn");
            Assert.False(Play.Shown(V + "HelpObj"));
            p.Click(V + "RunOneBtn");
            Assert.Equal("3", p.Sent("38-20")[1]["data"]["type"].Value);
            Assert.Contains(V + "Scores: \"Score: 40\"", p.Screen);
            // Clicked while the wheel still spins: only the "Drawing" tip appears and no third
            // request goes out.
            p.Click(V + "RunTenBtn");
            Assert.Contains("UI Root/SystemTips/Text: \"Drawing\"", p.Screen);
            Assert.Equal(2, p.Sent("38-20").Count);
            // Running forward lets the spin finish, so the marker stops and the reward window
            // opens.
            Player.Run(40);
            Assert.Equal(new Vector3(-8, -57 - 7, 0), Player.FindPath(V + "SelectObj").transform.localPosition);
            Assert.Contains(V + "V_RewardWindow(Clone)/Grid/icon/Name: \"Scroll\"", p.Screen);
            // Now idle, a ten-draw click goes through and sends count 10.
            p.Click(V + "RunTenBtn");
            Assert.Equal("10", p.Sent("38-20")[2]["data"]["count"].Value);
            p.NoErrors();
        }
    }

    [Fact]
    public void LimitWheelSpinsToTheRepliedIndex()
    {
        // Fifteen silver cells, then two Scrolls at cell 15, matching the reply's index 15.
        string cells = "'rewarddata': [" + string.Join(", ", System.Linq.Enumerable.Repeat("{'rewards': '1|0|100'}", 15)) + ", {'rewards': '3|20002|2'}]";
        string replies = "'38-25': [{'content': {'starttime': '1700000000', 'endtime': '2000000000', 'cost': '50', " + cells + "}}, " +
            "{'content': {'starttime': '1700000000', 'endtime': '2000000000', 'cost': '50', 'rewards': '3|20002|2', 'purse': {'gold': '450'}, 'index': '15'}}]";
        using (Play p = Start(replies).Open("C_LimitWheel"))
        {
            const string V = "UI Root/V_LimitWheel/";
            Assert.Contains(V + "rewardParent/15/Name: \"Scroll\"", p.Screen);
            Assert.Contains(V + "costKC: \"50\"", p.Screen);
            // Spinning sends type 2 and keeps the start button disabled until the marker reaches
            // cell 15.
            p.Click(V + "startBtn");
            Assert.Equal("2", p.Sent("38-25")[1]["data"]["type"].Value);
            Assert.Contains(V + "startBtn [button off]", p.Screen);
            Player.Run(60);
            Assert.Equal(Player.FindPath(V + "rewardParent/15").transform.localPosition, Player.FindPath(V + "SelectObj").transform.localPosition);
            Assert.Contains(V + "V_RewardWindow(Clone)/Grid/icon/Name: \"Scroll\"", p.Screen);
            Assert.Contains(V + "startBtn [button]", p.Screen);
            // The expected 450 is the reply's purse, i.e. the login's 500 gold minus the cost 50.
            Assert.Equal("450", p.Root.UserInfo["gold"].Value);
            p.NoErrors();
        }
    }

    [Fact]
    public void SingleRechargeShowsProgressAndClaims()
    {
        // $D and $S fill candraw and status: true on opening gives the claim label, and false
        // after claiming gives the claimed label. Current 1 of target 1 shows as (1/1).
        const string A = "{'name': 'Recharge 60', 'desc': 'Pay once', 'current': '1', 'target': '1', 'starttime': '1700000000', 'endtime': '1700604800', 'icoin': 'act', 'candraw': $D, 'status': $S, 'rewarddata': '1|1|60,3|20001|2'}";
        string replies = "'38-23': [{'content': {'tag': '1', 'limitactivitylist': [" + A.Replace("$D", "true").Replace("$S", "true") + "]}}, " +
            "{'content': {'tag': '2', 'rewards': '3|20001|2', 'limitactivitylist': [" + A.Replace("$D", "false").Replace("$S", "false") + "]}}]";
        using (Play p = Start(replies).Open("C_SingleRecharge"))
        {
            const string V = "UI Root/V_SingleRecharge/ItemScroll/V_SingleRechargeItem(Clone)/";
            Assert.Contains(V + "ActivityDes: \"Pay once(1/1)\"", p.Screen);
            Assert.Contains(V + "ActivityTime: \"2023-11-15 06:13~2023-11-22 06:13\"", p.Screen);
            // '1|1|60,3|20001|2' reads as Gold (language 10015) x60 and Herb x2, each followed by
            // a space.
            Assert.Contains(V + "ActivityReward: \"Goldx60 Herbx2 \"", p.Screen);
            Assert.Contains(V + "RewardBtnTips: \"领取奖励\"", p.Screen);
            p.Click(V + "RewardBtn");
            Assert.Equal("0", p.Sent("38-23")[1]["data"]["index"].Value);
            Assert.Contains(V + "RewardBtnTips: \"已领取\"", p.Screen);
            Assert.Contains("UI Root/V_RewardWindow(Clone)/Grid/icon/Name: \"Herb\"", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void VipWelfareShowsTheLevelsItemsAndOpensVip()
    {
        // Uses the VIP 2 row from login: resource 0 with 5000, hero 101 and item 20001 become
        // three welfare items in that order.
        using (Play p = Start("").Open("C_VIPWelfare"))
        {
            const string V = "UI Root/V_VIPWelfare/GeneratePoint/V_VIPWelfareItem(Clone)";
            Assert.Contains("UI Root/V_VIPWelfare/VIPLevel: \"2\"", p.Screen);
            Assert.Contains(V + "/count: \"5000\"", p.Screen);
            Assert.Contains(V + "#1/icon [sprite guanyu]", p.Screen);
            Assert.Contains(V + "#2/name: \"Herb\"", p.Screen);
            p.Click(V + "#2/iconBtn");
            Assert.Contains("UI Root/V_PropItemTips/Intro: \"Heals\"", p.Screen);
            p.Click("UI Root/V_PropItemTips/CloseBtn");
            // The VIP screen opens at level 2; two RightBtn clicks are expected to reach the VIP 3
            // description and sprite.
            p.Click("UI Root/V_VIPWelfare/LookVIPBtn");
            Assert.Contains("UI Root/V_VIP/Grid/V_VipLevelDes(Clone)/LevelDes: \"VIP 2 intro\"", p.Screen);
            p.Click("UI Root/V_VIP/RightBtn");
            p.Click("UI Root/V_VIP/RightBtn");
            Assert.Contains("UI Root/V_VIP/Grid/V_VipLevelDes(Clone)/LevelDes: \"VIP 3 intro\"", p.Screen);
            Assert.Contains("UI Root/V_VIP/Grid/V_VipLevelDes(Clone)/VipLevel [sprite vip_3]", p.Screen);
            p.Click("UI Root/V_VIP/CloseBtn");
            Assert.DoesNotContain("V_VIP/", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void IconSelectAndRewardWindowFromARewardString()
    {
        // Builds both controls by hand on instantiated prefabs instead of through Open; the reward
        // window is registered with the manager before Build.
        using (Play p = Start(""))
        {
            Transform root = SceneConfig.instance().NGUIRoot;
            GameObject icon = Object.Instantiate(Resources.Load("Prefabs/V_CommonIconSelect")) as GameObject;
            icon.transform.parent = root;
            C_CommonIconSelect select = new C_CommonIconSelect();
            select.Build(icon, root);
            // Item 501's name has f| and m| variants; the expected text is the m| one.
            select.Modeler.setRewardInfo("3|501|1");
            Assert.Contains("UI Root/V_CommonIconSelect(Clone)/Name: \"Red robe\"", p.Screen);
            // A second reward string replaces the first, giving a Scroll with count 4.
            select.Modeler.setRewardInfo("3|20002|4");
            GameObject win = Object.Instantiate(Resources.Load("Prefabs/V_RewardWindow")) as GameObject;
            win.transform.parent = root;
            C_RewardWindow window = new C_RewardWindow();
            p.Root.MVCManagerInc.add_control("C_RewardWindow", window);
            window.Build(win, root);
            window.Modeler.setTitle("Gift");
            window.Modeler.setInfo("1|0|100,3|20001|1");
            Player.RunUntilIdle();
            Assert.Contains("UI Root/V_CommonIconSelect(Clone)/Nums: \"4\"", p.Screen);
            Assert.Contains("UI Root/V_RewardWindow(Clone)/Title: \"Gift\"", p.Screen);
            Assert.Contains("UI Root/V_RewardWindow(Clone)/Grid/icon#1/Name: \"Herb\"", p.Screen);
            // Icons inside the reward window are expected not to open item tips, unlike the
            // standalone icon select clicked next.
            p.Click("UI Root/V_RewardWindow(Clone)/Grid/icon/IconBtn");
            Assert.DoesNotContain("V_PropItemTips", p.Screen);
            p.Click("UI Root/V_CommonIconSelect(Clone)/IconBtn");
            Assert.Contains("UI Root/V_PropItemTips/Name: \"Scroll\"", p.Screen);
            p.Click("UI Root/V_RewardWindow(Clone)/CloseBtn");
            Assert.DoesNotContain("V_RewardWindow", p.Screen);
            p.NoErrors();
        }
    }
}
