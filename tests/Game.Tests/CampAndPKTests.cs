using SimpleJSON;
using UnityEngine;
using Xunit;

/// <summary>Astrology, camp battle and its fight result, PK championship prepare, reports and rewards.</summary>
public class CampAndPKTests
{
    const string Login = "'arealist': {'content': {'arealist': [{'id': '1', 'name': 'S1', 'status': 'new'}]}}, " +
        "'login': {'content': {'userinfo': {'nickname': 'Liu', 'level': '55', 'copper': '1000', 'gold': '50', 'strength': '3000', 'propbag': '$BAG$'}, " +
        "'itemlist': [{'id': '501', 'item_id': '60013', 'count': '3'}]}}";
    const string Rows = "INSERT INTO sg_aster VALUES (1, 'xing_a'), (2, 'xing_b'), (3, 'xing_c'), (4, 'xing_d'), (5, 'xing_e'), (6, 'xing_f'), (7, 'xing_g'), (8, 'xing_h'), (9, 'xing_i');" +
        "INSERT INTO sg_item (id, type, stars, category, name, icon1) VALUES (60013, 5, 3, 1, 'Star Stone', 'stone');" +
        "INSERT INTO sg_hero (id, name, stars, headpic, quanjiangpic) VALUES (101, 'Lv Bu', 5, 'h101', 'quan_nan1'), (102, 'Zhao Yun', 5, 'h102', '175');" +
        "INSERT INTO sg_language VALUES (10014, 'Silver '), (10015, 'Gold '), (10022, 'Prop bag full'), (10049, 'Not matching, go on?'), (10051, 'Stars: '), " +
        "(10053, 'Asters: '), (10054, 'Left: '), (10801, 'wins'), (10803, '{0} beat {2}'), (10804, '{0} fled from {2}'), (10806, 'Shu camp'), " +
        "(4102, 'No gold for the buff'), (1010, 'Server busy'), (10059, 'Leave'), (10808, 'Leave the battle?'), (10084, 'Rank $X$'), " +
        "(10809, 'Camp battle over'), (10071, 'Chat not open'), (10401, 'Champion'), (10408, 'Lucky'), (10409, ' rewards');";

    static Play Start(string replies, string bag = "9")
    {
        Play p = new Play("{" + Login.Replace("$BAG$", bag) + ", " + replies + "}", Rows);
        p.Click("UI Root/V_Login/EnterBtn");
        return p;
    }


    static string Astro(string asters, string lit, string more = "") =>
        "{'content': {'stardata': [['1', '" + lit + "'], ['2', '1'], ['3', '1'], ['4', '1']], 'asterdata': [" + asters + "], " +
        "'rewarddata': '1|0|100|1,3|60013|2|2,1|1|20|0', 'refreshasters': '0', 'asters': '3', 'stars': '35', 'refreshrewardgolds': '10', " +
        "'refreshastergolds': '5', 'remainrewardnums': '2', 'rounds': '1'" + more + "}}";

    [Fact]
    public void AstrologyShowsTheStarsAndAnAsterClickAsksBeforeAMismatch()
    {
        string replies = "'22-1': " + Astro("'1', '5', '6', '7', '8'", "0") + ", '22-2': " + Astro("'5', '6', '7', '8', '9'", "1");
        using (Play p = Start(replies).Open("C_Astrology"))
        {
            const string V = "UI Root/V_Astrology/";
            Assert.Contains(V + "starMap[0] [sprite xing_a]", p.Screen);
            Assert.Contains(V + "asterMap[0] [sprite xing_a]", p.Screen);
            Assert.Contains(V + "AstrologyNum: \"Asters: 3/16\"", p.Screen);
            Assert.Contains(V + "label: \"3\"", p.Screen);
            Assert.Contains(V + "reward_name[0]: \"Silver 100\"", p.Screen);
            Assert.True(Play.Shown(V + "tween[0]"));

            p.Click(V + "asterBtn[1]");
            Assert.True(Play.Shown(V + "tankuang5"));
            Assert.Contains(V + "tankuang5/tankuang5label: \"Not matching, go on?\"", p.Screen);
            Assert.Empty(p.Sent("22-2"));
            p.Click(V + "tankuang5/tankuang5certain");
            Assert.Equal("5", p.Sent("22-2")[0]["data"]["id"].Value);
            Assert.Contains(V + "asterMap[4] [sprite xing_i]", p.Screen);

            p.Click(V + "IconBtn[1]");
            Assert.Contains("UI Root/V_PropItemTips/Name: \"Star Stone\"", p.Screen);
            p.Click(V + "acceptBtn");
            Assert.Contains(V + "body/ScrollView/V_CommonIcon(Clone)/Name: \"Star Stone\"", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void AstrologyRefreshesAndClaimsIntoThePurseAndBag()
    {
        string replies = "'22-1': " + Astro("'5', '6', '7', '8', '9'", "1") +
            ", '22-3': " + Astro("'5', '6', '7', '8', '9'", "1", ", 'purse': {'gold': '45'}, 'itemlist': [{'id': '501', 'item_id': '60013', 'count': '2'}]") +
            ", '22-5': " + Astro("'5', '6', '7', '8', '9'", "1", ", 'purse': {'gold': '35'}") +
            ", '22-4': " + Astro("'5', '6', '7', '8', '9'", "1", ", 'rewards': '1|0|100,3|60013|2'");
        using (Play p = Start(replies).Open("C_Astrology"))
        {
            const string V = "UI Root/V_Astrology/";
            p.Click(V + "FreshBtn");
            Assert.Single(p.Sent("22-3"));
            Assert.Contains(V + "Gold: \"45\"", p.Screen);
            Assert.Contains(V + "label: \"2\"", p.Screen);

            p.Click(V + "RewardBtn");
            p.Click(V + "RewardPanel/refreshObj/rewardrefreshBtn");
            Assert.True(Play.Shown(V + "tankuang4"));
            p.Click(V + "tankuang4/tankuang4certain");
            Assert.Single(p.Sent("22-5"));
            Assert.Contains(V + "Gold: \"35\"", p.Screen);

            p.Click(V + "acceptBtn");
            Assert.True(Play.Shown(V + "body"));
            p.Click(V + "body/accept");
            Assert.Single(p.Sent("22-4"));
            Assert.Contains(V + "Copper: \"1100\"", p.Screen);
            Assert.Contains(V + "label: \"4\"", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void AstrologyClaimWithAFullBagShowsATip()
    {
        using (Play p = Start("'22-1': " + Astro("'5', '6', '7', '8', '9'", "1"), "1").Open("C_Astrology"))
        {
            p.Click("UI Root/V_Astrology/acceptBtn");
            p.Click("UI Root/V_Astrology/body/accept");
            Assert.Contains("\"Prop bag full\"", p.Screen);
            Assert.Empty(p.Sent("22-4"));
        }
    }

    const string Camp = "'41-1': {'content': {'campid': '1', 'score': '12', 'highsuccesscount': '3', 'successcount': '2', 'totalgeste': '40', 'buffpercent': '10', 'buffcost': '20', 'remaintime': '$T$', " +
        "'campinfo': {'camp1': {'totalscore': '30', 'totalstrength': '9000', 'ranklist': [{'nickname': 'Liu', 'highsuccesscount': '3'}], 'highlist': [{'nickname': 'Liu', 'level': '55', 'strength': '3000'}]}, " +
        "'camp2': {'totalscore': '10', 'totalstrength': '7000', 'ranklist': [{'nickname': 'Cao', 'highsuccesscount': '4'}], 'highlist': [{'nickname': 'Cao', 'level': '60', 'strength': '3500'}]}}, " +
        "'fightlog': {'all': ['Liu|Cao|1|Cao|9000|3000', 'Guan|Xun|2|Xun|8000|2500'], 'private': ['Liu|Cao|1|Cao|9000|3000']}, " +
        "'rewardlist': [{'rankblock': '1-10', 'rewarddata': '1|0|500,1|1|10'}, {'rankblock': '11-50', 'rewarddata': '1|0|200'}]}}";
    const string Fight = "{'campid': '1', 'score': '14', 'highsuccesscount': '4', 'successcount': '3', 'totalgeste': '45', 'buffpercent': '10', 'buffcost': '20', " +
        "'reporter': {'result': '1'}, 'fightdata': {'round': '1'}, 'strengthdata': {'a': '1'}, 'fightlog': {'private': ['Liu|Cao|1|Cao|9000|3000', 'Liu|Cao|1|Xun|9000|3000']}}";

    [Fact]
    public void CampBattleShowsTheStateBuysTheBuffAndReturns()
    {
        string replies = Camp.Replace("$T$", "600") + ", '41-2': [{'status': 4102}, {'status': 1010}, {'content': {'purse': {'gold': '30'}, 'buffcost': '40', 'buffpercent': '20'}}], '41-3': {'content': {}}";
        using (Play p = Start(replies).Open("C_CampBattle"))
        {
            const string V = "UI Root/V_CampBattle/";
            Assert.Contains(V + "SpriteScore: \"30\"", p.Screen);
            Assert.Contains(V + "RocketTop3[0]: \"No.1 Cao 4 wins\"", p.Screen);
            Assert.Contains(V + "StateContent: \"Liu beat Cao\\nGuan fled from Xun\\n\"", p.Screen);
            Assert.Contains(V + "UserCamp: \"Shu camp\"", p.Screen);
            Assert.Contains(V + "AttackAdd: \"10%\"", p.Screen);

            p.Click(V + "AttackAddBtn");
            Assert.Contains("\"No gold for the buff\"", p.Screen);
            p.Click(V + "AttackAddBtn");
            Assert.Contains("\"Server busy\"", p.Screen);
            p.Click(V + "AttackAddBtn");
            Assert.Contains(V + "Gold: \"30\"", p.Screen);
            Assert.Contains(V + "CurrentCost: \"40\"", p.Screen);

            p.Click(V + "RewardIntroBtn");
            Assert.Contains(V + "RewardIntroView/RewardGrid/V_CampBattleRewardItem(Clone)#1/Ranking: \"Rank 11-50\"", p.Screen);
            p.Click(V + "RewardIntroView/RewardIntroCloseBtn");
            Assert.DoesNotContain("Rank 1-10", p.Screen);
            p.Click(V + "RocketJoinerBtn");
            Assert.Contains(V + "JoinerBattleView/JoinerGrid/CampBattleWinItem(Clone)/Name: \"Cao\"", p.Screen);
            p.Click(V + "JoinerBattleView/JoinerCloseBtn");
            Assert.False(Play.Shown(V + "JoinerBattleView"));
            p.Click(V + "PersonalBattleStateBtn");
            Assert.Contains(V + "StateContent: \"Liu beat Cao\\n\"", p.Screen);
            Assert.Contains(V + "PersonalBattleStateBtn [sprite ban_028]", p.Screen);
            p.Click(V + "ChatBtn");
            Assert.Contains("\"Chat not open\"", p.Screen);

            p.Click(V + "Return");
            Assert.Contains("UI Root/TipPanel(Clone)/Content: \"Leave the battle?\"", p.Screen);
            p.Click("UI Root/TipPanel(Clone)/ConfirmBtn");
            Assert.Single(p.Sent("41-3"));
            Assert.DoesNotContain("V_CampBattle", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void CampBattlePushFetchesTheFightForTheBattleProxyWhenWatching()
    {
        string push = "'push': [{'code': '41-1', 'content': {'campinfo': {'fightlog': {'all': ['Liu|Cao|1|Cao|9000|3000'], 'private': []}, " +
            "'campinfo': {'camp1': {'totalscore': '32', 'totalstrength': '9100', 'ranklist': [], 'highlist': []}, 'camp2': {'totalscore': '10', 'totalstrength': '7000', 'ranklist': [], 'highlist': []}}}}}]";
        string replies = Camp.Replace("$T$", "600") + ", '41-2': {'content': {'buffcost': '40', 'buffpercent': '20'}, " + push + "}, '41-4': {'content': " + Fight + "}";
        using (Play p = Start(replies).Open("C_CampBattle"))
        {
            const string V = "UI Root/V_CampBattle/";
            p.Click(V + "EnActiveBtn");
            Assert.True(Play.Shown(V + "UnActiveBtn"));
            p.Click(V + "AttackAddBtn");
            Assert.Contains(V + "SpriteScore: \"32\"", p.Screen);
            Assert.Equal("1", p.Sent("41-4")[0]["data"]["show"].Value);
            Assert.Contains(V + "UserScore: \"14\"", p.Screen);
            Assert.True(p.Root.MVCManagerInc.get_model("C_BattleProxy") is M_BattleProxy);
            Assert.True(p.Root.Config["isActived_LookFight"].AsBool);
            p.NoErrors();
        }
    }

    [Fact]
    public void CampBattleCountdownEndReturnsToTheActivities()
    {
        using (Play p = Start(Camp.Replace("$T$", "2")).Open("C_CampBattle"))
        {
            Player.Run(2.5f);
            Player.RunUntilIdle();
            Assert.DoesNotContain("V_CampBattle", p.Screen);
            Assert.Contains("\"Camp battle over\"", p.Screen);
            Assert.NotNull(p.Root.MVCManagerInc.get_control("C_Activity"));
            p.NoErrors();
        }
    }

    [Fact]
    public void CampFightResultShowsTheBattlesDataReplaysAndConfirms()
    {
        using (Play p = Start(Camp.Replace("$T$", "600")).Open("C_Battle").Open("C_CampFightResult"))
        {
            // the battle (outside this code) hands its 41-4 data to the result
            JSONNode data = JSON.Parse(("{'code': '0', 'requestcode': '41-4', 'content': " + Fight + "}").Replace('\'', '"'));
            ((C_CampFightResult)p.Root.MVCManagerInc.get_control("C_CampFightResult")).Modeler.getFileContent(data);
            Player.RunUntilIdle();
            const string V = "UI Root/V_CampFightResult/";
            Assert.Contains(V + "LeftName: \"Cao\"", p.Screen);
            Assert.Contains(V + "RightName: \"Xun\"", p.Screen);
            Assert.Contains(V + "rightText [sprite lost]", p.Screen);

            p.Click(V + "ReplayBtn");
            Assert.DoesNotContain("V_CampFightResult", p.Screen);
            p.Open("C_CampFightResult");
            p.Click(V + "SureBtn");
            Assert.DoesNotContain("V_CampFightResult", p.Screen);
            Assert.Null(p.Root.MVCManagerInc.get_control("C_Battle"));
            Assert.Single(p.Sent("41-1"));
            Assert.Contains("UI Root/V_CampBattle/SpriteScore: \"30\"", p.Screen);
            p.NoErrors();
        }
    }

    const string Podium = "{'final01user': ['11'], 'final02user': ['11', '12'], 'final03user': ['11', '12', '13'], 'final32userlist': [" +
        "{'user_id': '11', 'userinfo': {'nickname': 'Lv Bu', 'level': '80', 'dress_id': '0', 'hero_id': '101'}}, " +
        "{'user_id': '12', 'userinfo': {'nickname': 'Zhao Yun', 'level': '75', 'dress_id': '0', 'hero_id': '102'}}, " +
        "{'user_id': '13', 'userinfo': {'nickname': 'Ma Chao', 'level': '70', 'dress_id': '0', 'hero_id': '101'}}]}";
    const string Rewards = "'final01reward': '1|1|1000', 'final02reward': '1|1|500', 'final04reward': '1|1|300', 'final08reward': '1|1|200', " +
        "'final16reward': '1|1|100', 'final32reward': '1|0|5000', 'guessreward': '1|0|1000', 'luckyreward': '1|0|100,1|1|10'";

    static string PK(string status, string seconds, string prev = Podium) =>
        "{'content': {'championshipinfo': {'openhour': '20:00', 'status': '" + status + "', 'remainseconds': '" + seconds + "', " + Rewards + "}, 'prevchampionshipinfo': " + prev + "}}";

    [Fact]
    public void PKPrepareCountsDownShowsThePodiumAndEntersTheSignUp()
    {
        using (Play p = Start("'34-1': [" + PK("prepare", "2") + ", " + PK("final32", "0") + "]").Open("C_PKPrepare"))
        {
            const string V = "UI Root/V_PKPrepare/";
            Assert.Contains(V + "EnteringBtn [button off]", p.Screen);
            Assert.Contains(V + "CompeteLeftOpenTime: \"00:00:02\"", p.Screen);
            Assert.Contains(V + "ChampionNameLevel[1]: \"Zhao Yun lv.75\"", p.Screen);
            Assert.Contains(V + "ChampionPic[1] [texture DialogHead/175]", p.Screen);
            Assert.True(Play.Shown(V + "MarkT[0]"));
            Player.Run(6);
            Player.RunUntilIdle();
            Assert.Equal(2, p.Sent("34-1").Count);
            Assert.DoesNotContain("V_PKPrepare", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void PKPrepareButtonsOpenTheirScreensAndEnterTheDetail()
    {
        using (Play p = Start("'34-1': " + PK("final16", "0")).Open("C_PKPrepare"))
        {
            const string V = "UI Root/V_PKPrepare/";
            Assert.Contains(V + "EnteringBtn [button]", p.Screen);
            p.Click(V + "PKExplainBtn");
            p.Click(V + "PKSilverPoolBtn");
            Assert.NotNull(p.Root.MVCManagerInc.get_model("C_PKDescription"));
            Assert.NotNull(p.Root.MVCManagerInc.get_model("C_PKSilverPool"));
            p.Click(V + "PKRewardsBtn");
            Assert.Contains("V_PKRewards", p.Screen);
            p.Click(V + "EnteringBtn");
            Assert.DoesNotContain("V_PKPrepare", p.Screen);
            p.Open("C_PKPrepare");
            p.Click(V + "ReturnBtn");
            Assert.DoesNotContain("V_PKPrepare", p.Screen);
            Assert.NotNull(p.Root.MVCManagerInc.get_control("C_Activity"));
            p.NoErrors();
        }
    }

    [Fact]
    public void PKPrepareWithoutAPreviousChampionshipLeavesThePodiumEmpty()
    {
        using (Play p = Start("'34-1': " + PK("prepare", "60", "null")).Open("C_PKPrepare"))
        {
            Assert.False(Play.Shown("UI Root/V_PKPrepare/MarkT[0]"));
            Assert.DoesNotContain("ChampionNameLevel", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void PKReportListsAllAndOwnFightsAndCloses()
    {
        string replies = "'34-5': {'content': {'fightlist': [{'race': 'final32'}, {'race': 'final16'}, {'race': 'final08'}]}}, '34-6': {'content': {'fightlist': [{'race': 'final16'}]}}";
        using (Play p = Start(replies).Open("C_PKReoprt"))
        {
            const string V = "UI Root/V_PKReoprt/";
            Assert.True(Play.Shown(V + "ReportListGrid/item1"));
            Assert.Null(Player.FindPath(V + "ReportListGrid/item2"));
            p.Click(V + "OwnerReport");
            Assert.Single(p.Sent("34-6"));
            Assert.True(Play.Shown(V + "ReportListGrid/item0"));
            Assert.False(Play.Shown(V + "ReportListGrid/item1"));
            Assert.Contains(V + "OwnerReport [sprite ban_028] [button off]", p.Screen);
            p.Click(V + "AllReport");
            Assert.Equal(2, p.Sent("34-5").Count);
            Assert.True(Play.Shown(V + "ReportListGrid/item1"));
            p.Click(V + "CloseBtn");
            Assert.DoesNotContain("V_PKReoprt", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void PKRewardsShowsEightRowsAndCloses()
    {
        using (Play p = Start("'34-1': " + PK("final16", "0")).Open("C_PKRewards"))
        {
            const string V = "UI Root/V_PKRewards/RewardsListGrid/";
            Assert.Contains(V + "item0/RewardType: \"Champion rewards\"", p.Screen);
            Assert.Contains(V + "item7/RewardType: \"Lucky rewards\"", p.Screen);
            Assert.Contains(V + "item7/ItemGrid/item1/Nums: \"10\"", p.Screen);
            Assert.Contains(V + "item5/ItemGrid/item0/Name: \"Silver \"", p.Screen);
            p.Click("UI Root/V_PKRewards/CloseBtn");
            Assert.DoesNotContain("V_PKRewards", p.Screen);
            p.NoErrors();
        }
    }
}
