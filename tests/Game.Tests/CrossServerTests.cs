/*
 * Tests for the cross-server fight screens, run headless through the Play harness. Each test
 * builds one JSON table of canned server replies, keyed by request code such as 47-1, together
 * with SQL rows for the language, item and hero tables, logs in, and then opens a screen or wires
 * up a control and model by hand. The tests then read the rendered screen text, the requests that
 * were sent and the shared C_BattleProxy model. Several tests chain screens, so the round detail,
 * fight result, report and prizes controls hand state to each other through that proxy.
 */
using SimpleJSON;
using UnityEngine;
using Xunit;

/// <summary>Cross-server fight: prepare, reward preview, personal rewards, guess prizes, report, round detail, result.</summary>
public class CrossServerTests
{
    /// <summary>
    /// The login user has gender 1, and the prize and reward rows take this name and head picture
    /// for the player's own entries.
    /// </summary>
    const string Login = "'arealist': {'content': {'arealist': [{'id': '1', 'name': 'S1', 'status': 'new'}]}}, " +
        "'login': {'content': {'userinfo': {'nickname': 'Liu Bei', 'gender': '1', 'strength': '9000', 'copper': '1000', 'gold': '50'}}}";
    /// <summary>
    /// Screen labels are built by joining these rows. For example, 10910 'My ', 10405 'Top 16' and
    /// 10409 ' reward' make "My Top 16 reward".
    /// </summary>
    const string Rows = "INSERT INTO sg_language VALUES (10252, 'Y'), (10253, 'M'), (10254, 'D'), (10903, 'Not open'), (10904, 'Knockout'), (10905, 'Sign-up open'), " +
        "(10401, 'Champion'), (10402, 'Runner-up'), (10405, 'Top 16'), (10902, ' guess'), (10907, 'Everyone'), (10409, ' reward'), (10909, 'Reward claimed'), " +
        "(10910, 'My '), (10393, 'Round of 16 '), (10912, 'fight {0}');" +
        "INSERT INTO sg_item (id, type, stars, name, icon1) VALUES (20001, 3, 3, 'Herb', 'herb');" +
        "INSERT INTO sg_item (id, type, name, headpic, quanjiangpic) VALUES (30001, 9, 'Robe', '1|nanhead,0|nvhead', '1|quan_nan1,0|quan_nv1');" +
        "INSERT INTO sg_hero (id, name, headpic, quanjiangpic) VALUES (102, 'Zhang Fei', 'zhangfei', 'quan_zhangfei'), (103, 'Zhao Yun', 'zhaoyun', 'quan_zhaoyun');";
    /// <summary>
    /// User 11 wears dress 30001, so the Robe's gendered head and portrait pictures apply to that
    /// user. Users 12 and 13 have dress 0 and get their pictures from heroes 102 and 103.
    /// </summary>
    const string Users = "[{'user_id': '11', 'nickname': 'Cao Cao', 'level': '60', 'dress_id': '30001', 'gender': '0', 'hero_id': '0'}, " +
        "{'user_id': '12', 'nickname': 'Sun Quan', 'level': '55', 'dress_id': '0', 'gender': '1', 'hero_id': '102'}, " +
        "{'user_id': '13', 'nickname': 'Ma Chao', 'level': '50', 'dress_id': '0', 'gender': '1', 'hero_id': '103'}]";
    /// <summary>
    /// $S is swapped for the match status by State and by the later tests. rewarddata gives one
    /// comma-separated reward list per stage, and each entry splits on '|' into type, item id and
    /// count, as in '3|20001|2' for two Herbs.
    /// </summary>
    const string Match = "{'id': '5', 'openhour': '20', 'remainseconds': '0', 'userstatus': 'in', 'status': '$S', 'applytime': '1700000000', 'endtime': '1700604800', " +
        "'final01user': ['11'], 'final02user': ['11', '12'], 'final03user': ['11', '12', '13'], " +
        "'rewarddata': {'final01': '1|0|1000,3|20001|2', 'final02': '1|0|500', 'final04': '1|0|300', 'final08': '1|0|200', 'final16': '1|0|100', 'final32': '1|0|50', 'guess': '1|0|20', 'finalall': '1|0|10'}}";
    // raceinfo of a fight between 11 (attacker) and 12: 11 won round 1, 12 won round 2, no round 3
    const string Race = "{'match_id': '5', 'attacker': '11', 'defender': '12', 'fightdata': [['11', '12', 'r1'], ['12', '11', 'r2']]}";
    // the fight of 11 and 12 in the round of 16, and a won guess on it
    const string Fight = "{'race': 'final16', 'round': '2', 'match_id': '5', 'reporter_id': 'r2', 'winner': '12', 'attacker': '11', 'defender': '12'}";
    /// <summary>
    /// A won guess on fight 11 vs 12 with rewardtime '0', which lets its claim button be clicked.
    /// Its raceinfo is Race, so only the first two replay buttons can be used.
    /// </summary>
    const string Guess = "{'match_id': '5', 'race': 'final16', 'guesscopper': '200', 'rewardcopper': '+400', 'guesswinner': '12', 'rewardtime': '0', 'guessstatus': 'win', 'raceinfo': " + Race + "}";
    /// <summary>
    /// Path prefix of the prepare view, shared by the prepare tests and the reward preview test.
    /// </summary>
    const string P = "UI Root/V_CrossServerFightPrepare/";

    /// <summary>
    /// Splices the login replies and any extra replies into one JSON table, and skips the comma
    /// when replies is empty so the table stays valid. It then clicks the login button, so every
    /// test starts logged in.
    /// </summary>
    static Play Start(string replies)
    {
        Play p = new Play("{" + Login + (replies == "" ? "" : ", " + replies) + "}", Rows);
        p.Click("UI Root/V_Login/EnterBtn");
        return p;
    }

    /// <summary>
    /// Fills in the match status and swaps the quoted 'in' user status. Only 'userstatus' holds
    /// that exact quoted string, so nothing else changes. State("apply", "") gives status 'apply'
    /// and userstatus ''.
    /// </summary>
    static string State(string status, string userstatus)
    {
        return "{'content': {'matchinfo': " + Match.Replace("$S", status).Replace("'in'", "'" + userstatus + "'") + ", 'userlist': " + Users + "}}";
    }

    /// <summary>
    /// The fixtures use single quotes for readability, and these are turned into JSON double quotes
    /// before parsing.
    /// </summary>
    static JSONNode Json(string s)
    {
        return JSON.Parse(s.Replace('\'', '"'));
    }


    /// <summary>
    /// Adds the knockout page from the MVC config and lets it settle, so the controls built later
    /// in the test run with that page already open.
    /// </summary>
    static Play OnFightPage(string replies)
    {
        Play p = Start(replies);
        p.Root.MVCManagerInc.add_control_json(p.Root.MVCConfig["CrossServerFight"]);
        Player.RunUntilIdle();
        return p;
    }

    [Fact]
    public void PrepareCountsDownSignsUpRefreshesAndGoesBack()
    {
        // The two entries answer the first and second 47-1 requests in turn. The first, with 3
        // seconds left and no user status, fills the initial screen. The second, with status
        // 'apply', is what the screen shows after sign-up.
        string replies = "'47-1': [" + State("apply", "").Replace("'remainseconds': '0'", "'remainseconds': '3'") + ", " + State("apply", "apply").Replace("'remainseconds': '0'", "'remainseconds': '100'") + "], " +
            "'47-2': {'content': {}}, '47-3': {'content': {}}";
        using (Play p = Start(replies).Open("C_CrossServerFightPrepare"))
        {
            Assert.Contains(P + "CompeteLeftOpenTime: \"00:00:03\"", p.Screen);
            Assert.Contains(P + "roundTitle: \"Sign-up open\"", p.Screen);
            Assert.Contains(P + "ActivityPeriod: \"2023Y11M14D——2023Y11M21D\"", p.Screen);
            Assert.Contains(P + "Copper: \"1000\"", p.Screen);
            // After two simulated seconds the countdown drops from 3 to 1.
            Player.Run(2);
            Assert.Contains(P + "CompeteLeftOpenTime: \"00:00:01\"", p.Screen);
            p.Click(P + "signUpBtn");
            // Sign-up sends the match id from the match info, and then asks for 47-1 again. That
            // second request explains the count of two on the next line.
            Assert.Equal("5", p.Sent("47-2")[0]["data"]["match_id"].Value);
            Assert.Equal(2, p.Sent("47-1").Count);
            Assert.False(Play.Shown(P + "signUpBtn"));
            Assert.Contains(P + "roundTitle: \"Knockout\"", p.Screen);
            p.Click(P + "refreshBtn");
            Assert.Equal("5", p.Sent("47-3")[0]["data"]["match_id"].Value);
            p.Click(P + "explainBtn");
            p.Click("UI Root/V_CrossServerFightDescription/closeBtn");
            Assert.DoesNotContain("V_CrossServerFightDescription", p.Screen);
            p.Click(P + "backBtn");
            Assert.DoesNotContain("V_CrossServerFightPrepare", p.Screen);
            Assert.NotNull(p.Root.MVCManagerInc.get_control("C_Activity"));
            p.NoErrors();
        }
    }

    [Fact]
    public void PrepareBeforeSignUpOpensKeepsTheButtonOff()
    {
        // While the status is 'prepare', sign-up is shown but cannot be clicked.
        using (Play p = Start("'47-1': " + State("prepare", "")).Open("C_CrossServerFightPrepare"))
        {
            Assert.Contains(P + "signUpBtn [button off]", p.Screen);
            Assert.Contains(P + "roundTitle: \"Not open\"", p.Screen);
            // Player.Click returns this message instead of clicking when a button is disabled, so
            // no 47-2 is sent.
            Assert.Equal("not clickable: " + P + "signUpBtn", Player.Click(P + "signUpBtn"));
            Assert.Empty(p.Sent("47-2"));
            p.NoErrors();
        }
    }

    [Fact]
    public void PrepareEntersTheKnockoutPageByItselfWhenTheRoundOf16Starts()
    {
        // The first 47-1 reply says final32. Once its timer fires, the repeated request reads
        // final16, and the prepare view then moves to the knockout page by itself.
        using (Play p = Start("'47-1': [" + State("final32", "in") + ", " + State("final16", "in") + "]").Open("C_CrossServerFightPrepare"))
        {
            Assert.Contains(P + "goinBtn [button]", p.Screen);
            // 2.5 simulated seconds let the countdown fire and the refetch and page switch finish
            // before the asserts.
            Player.Run(2.5f);
            Player.RunUntilIdle();
            Assert.Equal(2, p.Sent("47-1").Count);
            Assert.DoesNotContain("V_CrossServerFightPrepare", p.Screen);
            Assert.Contains("UI Root/V_CrossServerFight/ReturnBtn [button]", p.Screen);
            // The knockout page creates the battle proxy model that the replay tests below depend
            // on.
            Assert.NotNull(p.Root.MVCManagerInc.get_model("C_BattleProxy"));
            p.NoErrors();
        }
    }

    [Fact]
    public void PrepareShowsThePodiumAtTheEndAndGoesToTheFinals()
    {
        // Status 'end' with user status 'out' shows the podium of the final01, final02 and final03
        // users instead of the activity period.
        using (Play p = Start("'47-1': " + State("end", "out")).Open("C_CrossServerFightPrepare"))
        {
            Assert.Contains(P + "ChampionNameLevel[0]: \"Cao Cao lv.60\"", p.Screen);
            Assert.Contains(P + "ChampionNameLevel[2]: \"Ma Chao lv.50\"", p.Screen);
            // User 11 has gender 0 and dress 30001, so the '0|quan_nv1' portrait is picked. User
            // 12 has no dress, so hero 102's portrait is used instead.
            Assert.Contains(P + "ChampionPic[0] [texture DialogHead/quan_nv1]", p.Screen);
            Assert.Contains(P + "ChampionPic[1] [texture DialogHead/quan_zhangfei]", p.Screen);
            Assert.False(Play.Shown(P + "ActivityPeriod"));
            // At the end of the match the go-in button opens the finals page, which shows the
            // login copper.
            p.Click(P + "goinBtn");
            Assert.DoesNotContain("V_CrossServerFightPrepare", p.Screen);
            Assert.Contains("UI Root/V_CrossServerFightOver/Copper: \"1000\"", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void RewardPreviewListsEachStageWithItsRewards()
    {
        using (Play p = Start("'47-1': " + State("apply", "apply")).Open("C_CrossServerFightPrepare"))
        {
            p.Click(P + "rewardsBtn");
            const string G = "UI Root/V_CrossServerReward/RewardsListGrid/";
            // item0 is the final01 row. Its second entry '3|20001|2' resolves to the Herb item,
            // count 2.
            Assert.Contains(G + "item0/RewardType: \"Champion reward\"", p.Screen);
            Assert.Contains(G + "item0/ItemGrid/item1/Name: \"Herb\"", p.Screen);
            Assert.Contains(G + "item0/ItemGrid/item1/Nums: \"2\"", p.Screen);
            // Rows 6 and 7 come from 'guess' and 'finalall'. Their titles join language rows, and
            // the guess title starts with a space because 10902 does.
            Assert.Contains(G + "item6/RewardType: \" guess reward\"", p.Screen);
            Assert.Contains(G + "item7/RewardType: \"Everyone reward\"", p.Screen);
            Assert.Contains(G + "item7/ItemGrid/item0/Nums: \"10\"", p.Screen);
            p.Click("UI Root/V_CrossServerReward/CloseBtn");
            Assert.DoesNotContain("V_CrossServerReward", p.Screen);
            p.NoErrors();
        }
    }

    /// <summary>
    /// Mounts the finals page first, because the reward model takes that page's model as its needed
    /// info. The match id must be set before FightRewardRequest, since the 47-6 request carries it.
    /// </summary>
    static C_CrossServerFightReward OpenRewards(Play p)
    {
        p.Root.MVCManagerInc.add_control_json(p.Root.MVCConfig["CrossServerFightOver"]);
        C_CrossServerFightReward c = new C_CrossServerFightReward();
        p.Root.MVCManagerInc.add_control("C_CrossServerFightReward", c);
        c.Modeler.Setmatch_id("5");
        c.Modeler.SetNeedInfo(p.Root.MVCManagerInc.get_model("C_CrossServerFightOver"));
        c.Modeler.FightRewardRequest();
        Player.RunUntilIdle();
        return c;
    }

    [Fact]
    public void PersonalRewardsListAndClaimOne()
    {
        // The first entry has rewardtime '0' and can be claimed. The second carries a claim time,
        // so its button starts disabled.
        string replies = "'47-6': {'content': {'rewardlist': [{'match_id': '5', 'race': 'final16', 'rewardtime': '0'}, {'match_id': '5', 'race': 'finalall', 'rewardtime': '1700000000'}]}}, " +
            "'47-12': {'content': {'purse': {'copper': '1100'}, 'rewards': '3|20001|2'}}";
        using (Play p = Start(replies))
        {
            OpenRewards(p);
            const string G = "UI Root/V_CrossServerFightReward/rewardListGrid/";
            Assert.Equal("5", p.Sent("47-6")[0]["data"]["match_id"].Value);
            Assert.Contains(G + "item0/rewardTitle: \"My Top 16 reward\"", p.Screen);
            Assert.Contains(G + "item0/name: \"Liu Bei\"", p.Screen);
            Assert.Contains(G + "item0/headPic [sprite nanzhu]", p.Screen);
            Assert.Contains(G + "item1/getRewardBtn [button off]", p.Screen);
            // Claiming sends the entry's race, disables the button, shows the claimed tip and
            // stores the returned purse copper in the user info.
            p.Click(G + "item0/getRewardBtn");
            Assert.Equal("final16", p.Sent("47-12")[0]["data"]["race"].Value);
            Assert.Contains(G + "item0/getRewardBtn [button off]", p.Screen);
            Assert.Contains("\"Reward claimed\"", p.Screen);
            Assert.Equal("1100", p.Root.UserInfo["copper"].Value);
            p.Click("UI Root/V_CrossServerFightReward/CloseBtn");
            Assert.DoesNotContain("V_CrossServerFightReward", p.Screen);
            // The finals page copper shows the claimed value only after the reward list closes.
            Assert.Contains("UI Root/V_CrossServerFightOver/Copper: \"1100\"", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void PersonalRewardsWithNothingToClaimShowTheTip()
    {
        // An empty reward list shows the tip and builds no rows.
        using (Play p = Start("'47-6': {'content': {'rewardlist': []}}"))
        {
            OpenRewards(p);
            Assert.True(Play.Shown("UI Root/V_CrossServerFightReward/tip"));
            Assert.DoesNotContain("rewardListGrid/item0", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void GuessPrizesListClaimAndReplay()
    {
        string replies = "'47-7': {'content': {'guesslist': [" + Guess + ", {'match_id': '5', 'race': 'final01', 'guesswinner': '11', 'raceinfo': {'fightdata': 'null'}}]}}, " +
            "'47-11': {'content': {'purse': {'copper': '1400'}, 'rewards': '1|0|400'}}, '47-9': {'content': {}}";
        using (Play p = OnFightPage(replies))
        {
            C_CrossServerFightPrizes c = new C_CrossServerFightPrizes();
            p.Root.MVCManagerInc.add_control("C_CrossServerFightPrizes", c);
            // The first two values come back from the battle proxy as its click type (2) and its
            // current page (3), as the asserts further down check.
            c.Modeler.SetType(2, 3, 1);
            // The prizes model gets the user list and match info for names and pictures. The third
            // argument is null in this test.
            c.Modeler.SetUserInfo(Json(Users) as JSONArray, Json(Match), null);
            c.Modeler.PrizesInfoRequest();
            Player.RunUntilIdle();
            const string G = "UI Root/V_CrossServerFightPrizes/rewardListGrid/";
            Assert.Equal("5", p.Sent("47-7")[0]["data"]["match_id"].Value);
            Assert.Contains(G + "item0/title: \"Top 16 guess reward\"", p.Screen);
            Assert.Contains(G + "item0/name: \"Sun Quan\"", p.Screen);
            // The guess winner 12 has no dress, so hero 102's head picture is used. User 11 in row
            // 1 gets the dress head picture for gender 0.
            Assert.Contains(G + "item0/headPic [sprite zhangfei]", p.Screen);
            Assert.Contains(G + "item0/Profitloss: \"+400\"", p.Screen);
            Assert.Contains(G + "item0/loseWin [sprite kuafu0001_]", p.Screen);
            // Race has only two rounds, so the third replay button is disabled. The second guess
            // has fightdata 'null', so its first button is disabled too, as is its claim button.
            Assert.Contains(G + "item0/zhanbaoBtn[2] [button off]", p.Screen);
            Assert.Contains(G + "item1/name: \"Cao Cao\"", p.Screen);
            Assert.Contains(G + "item1/headPic [sprite nvhead]", p.Screen);
            Assert.Contains(G + "item1/getRewardBtn [button off]", p.Screen);
            Assert.Contains(G + "item1/zhanbaoBtn[0] [button off]", p.Screen);
            p.Click(G + "item0/getRewardBtn");
            Assert.Equal("final16", p.Sent("47-11")[0]["data"]["race"].Value);
            Assert.Contains(G + "item0/getRewardBtn [button off]", p.Screen);
            Assert.Contains("\"Reward claimed\"", p.Screen);
            // Replaying round 2 sends reporter r2. Attacker 11 lost that round, which gives 'loss'
            // and the defender's name.
            p.Click(G + "item0/zhanbaoBtn[1]");
            JSONNode req = p.Sent("47-9")[0]["data"];
            Assert.Equal("r2", req["reporter_id"].Value);
            Assert.Equal("loss", req["fightresult"].Value);
            Assert.Equal("Sun Quan", req["defenderName"].Value);
            M_BattleProxy proxy = p.Root.MVCManagerInc.get_model("C_BattleProxy") as M_BattleProxy;
            Assert.Equal(2, proxy.getClickType());
            Assert.Equal(3, proxy.SelectPointData["currentpage"].AsInt);
            p.Click("UI Root/V_CrossServerFightPrizes/CloseBtn");
            Assert.DoesNotContain("V_CrossServerFightPrizes", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void FightReportListsTheFightsAndReplaysOne()
    {
        string replies = "'47-5': {'content': {'fightlist': [" + Fight + "], 'userlist': " + Users + "}}, '47-9': {'content': {}}";
        using (Play p = OnFightPage(replies))
        {
            C_CrossServerFightReoprt c = new C_CrossServerFightReoprt();
            p.Root.MVCManagerInc.add_control("C_CrossServerFightReoprt", c);
            c.Modeler.SetNeedInfo(Json(Match));
            c.Modeler.Setmatch_id("5");
            // The first value becomes the battle proxy click type (4), checked after the replay
            // click.
            c.Modeler.SetType(4, 1, 0);
            c.Modeler.ReportInfoRequest();
            Player.RunUntilIdle();
            const string I = "UI Root/V_CrossServerFightReoprt/ReportListGrid/item0/";
            Assert.Equal("5", p.Sent("47-5")[0]["data"]["match_id"].Value);
            // The title joins the race label 'Round of 16 ' with 'fight {0}' filled in with the
            // fight's round number, 2.
            Assert.Contains(I + "FightNum: \"Round of 16 fight 2\"", p.Screen);
            Assert.Contains(I + "NameLeft: \"Cao Cao\"", p.Screen);
            Assert.Contains(I + "HeadRight [sprite zhangfei]", p.Screen);
            // Winner 12 is the defender, so the left attacker side shows the loss marker and the
            // right side shows the win marker.
            Assert.True(Play.Shown(I + "LoseLeftT") && Play.Shown(I + "WinRightT") && !Play.Shown(I + "WinLeftT"));
            p.Click(I + "SeeFightProgress");
            JSONNode req = p.Sent("47-9")[0]["data"];
            Assert.Equal("r2", req["reporter_id"].Value);
            Assert.Equal("loss", req["fightresult"].Value);
            // The replay request also carries the match's final01user taken from the needed info.
            Assert.Equal("11", req["final01user"].Value);
            Assert.Equal(4, (p.Root.MVCManagerInc.get_model("C_BattleProxy") as M_BattleProxy).getClickType());
            p.Click("UI Root/V_CrossServerFightReoprt/CloseBtn");
            Assert.DoesNotContain("V_CrossServerFightReoprt", p.Screen);
            p.NoErrors();
        }
    }

    /// <summary>
    /// Opens the round detail for fight 11 vs 12 with class index 2. Only the first two rounds
    /// exist, so round 2's button can be clicked and round 3's is disabled. Clicking round 2 sends
    /// the replay request, and the click type decides which page the later result returns to.
    /// </summary>
    static void SeeRoundTwo(Play p, int clickType)
    {
        p.Open("C_CrossServerRoundDetail");
        M_CrossServerRoundDetail m = p.Root.MVCManagerInc.get_model("C_CrossServerRoundDetail") as M_CrossServerRoundDetail;
        // curClassIndex becomes the battle proxy current page, which the round detail test checks
        // as "2".
        m.SetClickTypePage(Json("{'typevalue': '" + clickType + "', 'curClassIndex': '2', 'jumpType': '1'}"));
        m.SetNeededInfo(Json("{'raceinfo': " + Race + "}"), Json(Match), Json(Users) as JSONArray);
        Player.RunUntilIdle();
        Assert.Contains("UI Root/V_CrossServerRoundDetail/seeFight[1] [button]", p.Screen);
        Assert.Contains("UI Root/V_CrossServerRoundDetail/seeFight[2] [button off]", p.Screen);
        p.Click("UI Root/V_CrossServerRoundDetail/seeFight[1]");
    }

    /// <summary>A 'see fight' click reaches the server through send("C_BattleProxy", "get_data", ...).</summary>
    [Fact]
    public void RoundDetailSeeFightSendsTheReplayRequestThroughTheBattleProxy()
    {
        // Only 47-9 is answered, because this test stops once the replay request is sent and the
        // detail view closes.
        using (Play p = OnFightPage("'47-9': {'content': {}}"))
        {
            SeeRoundTwo(p, 0);
            JSONNode req = p.Sent("47-9")[0];
            Assert.Equal("5", req["data"]["match_id"].Value);
            Assert.Equal("2", req["data"]["round"].Value);
            Assert.Equal("r2", req["data"]["reporter_id"].Value);
            // Cao Cao is the attacker, and he lost round 2, whose first field names 12 as the
            // winner.
            Assert.Equal("Cao Cao", req["data"]["attackerName"].Value);
            Assert.Equal("loss", req["data"]["fightresult"].Value);
            Assert.Equal("2", (p.Root.MVCManagerInc.get_model("C_BattleProxy") as M_BattleProxy).SelectPointData["currentpage"].Value);
            Assert.DoesNotContain("V_CrossServerRoundDetail", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void FightResultShowsTheFightAndGoesBackToTheKnockoutPageWithTheReport()
    {
        // The 47-1 reply puts the match in final16 so the return lands on the knockout page. The
        // 47-5 reply fills the report that is reopened there.
        string replies = "'47-9': {'content': {}}, '47-5': {'content': {'fightlist': [" + Fight + "], 'userlist': " + Users + "}}, " +
            "'47-1': {'content': {'championuserinfo': {'userinfo': {'user_id': '11'}}, 'matchinfo': " + Match.Replace("$S", "final16") + ", 'userlist': " + Users + "}}";
        using (Play p = OnFightPage(replies))
        {
            // Click type 4 sends the result back to the knockout page with the fight report.
            SeeRoundTwo(p, 4);
            p.Open("C_CrossServerFightResult");
            (p.Root.MVCManagerInc.get_model("C_CrossServerFightResult") as M_CrossServerFightResult).getFileContent(new JSONClass());
            Player.RunUntilIdle();
            const string R = "UI Root/V_CrossServerFightResult/";
            Assert.Contains(R + "LeftName: \"Cao Cao\"", p.Screen);
            Assert.Contains(R + "RightName: \"Sun Quan\"", p.Screen);
            Assert.Contains(R + "leftText [sprite lost]", p.Screen);
            Assert.Contains(R + "LeftGold[1] [sprite leitai_0008_]", p.Screen);
            // The result screen asks for the fight report of match 5 before Sure is clicked.
            Assert.Equal("5", p.Sent("47-5")[0]["data"]["match_id"].Value);
            p.Click(R + "SureBtn");
            // Sure asks for 47-1 once to rebuild the knockout page. The report reopened on it
            // shows the defender on the right.
            Assert.Single(p.Sent("47-1"));
            Assert.DoesNotContain("V_CrossServerFightResult", p.Screen);
            Assert.Contains("UI Root/V_CrossServerFight/ReturnBtn [button]", p.Screen);
            Assert.Contains("UI Root/V_CrossServerFightReoprt/ReportListGrid/item0/NameRight: \"Sun Quan\"", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void FightResultFromTheFinalsOpensTheGuessPrizesWhoseClaimRefreshesTheFinalsTopBar()
    {
        string replies = "'47-9': {'content': {}}, '47-5': {'content': {'fightlist': [" + Fight + "], 'userlist': " + Users + "}}, " +
            "'47-1': {'content': {'championuserinfo': {'userinfo': {'user_id': '11'}}, 'matchinfo': " + Match.Replace("$S", "final01") + ", 'userlist': " + Users + "}}, " +
            "'47-7': {'content': {'guesslist': [" + Guess + "]}}, '47-11': {'content': {'purse': {'copper': '1400', 'gold': '45'}, 'rewards': '1|0|400'}}";
        using (Play p = Start(replies))
        {
            // The finals page is mounted instead of the knockout page, and click type 3 below
            // makes the result lead into the guess prizes.
            p.Root.MVCManagerInc.add_control_json(p.Root.MVCConfig["CrossServerFightOver"]);
            Player.RunUntilIdle();
            SeeRoundTwo(p, 3);
            p.Open("C_CrossServerFightResult");
            (p.Root.MVCManagerInc.get_model("C_CrossServerFightResult") as M_CrossServerFightResult).getFileContent(new JSONClass());
            Player.RunUntilIdle();
            p.Click("UI Root/V_CrossServerFightResult/SureBtn");
            // From the finals, Sure opens the guess prizes, which send 47-7.
            Assert.Single(p.Sent("47-7"));
            p.Click("UI Root/V_CrossServerFightPrizes/rewardListGrid/item0/getRewardBtn");
            // The finals top bar keeps the old copper while the prizes view is open. The claimed
            // purse values appear there only after the prizes close.
            Assert.Contains("UI Root/V_CrossServerFightOver/Copper: \"1000\"", p.Screen);
            p.Click("UI Root/V_CrossServerFightPrizes/CloseBtn");
            Assert.Contains("UI Root/V_CrossServerFightOver/Copper: \"1800\"", p.Screen);
            Assert.Contains("UI Root/V_CrossServerFightOver/Gold: \"45\"", p.Screen);
            p.NoErrors();
        }
    }
}
