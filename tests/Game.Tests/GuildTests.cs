/*
 * Plays the guild screens end to end against scripted server replies. Each test builds a Play from
 * the Login reply plus its own replies and the Texts rows, clicks or types on view paths, then
 * checks the request bodies sent and the text on screen. Where a code maps to a list, its entries
 * answer successive sends in order, as the two list pages and the three worship replies show.
 * Screens normally opened from outside the guild flow are opened here by adding the control and
 * then calling its model's setter, as Create, Input and End do.
 */
using System;
using System.Threading;
using SimpleJSON;
using UnityEngine;
using Xunit;

/// <summary>Guild screens from the start: create/list, text input, Guangong, dynamics, copy, copy point, win/lose, fight report.</summary>
public class GuildTests
{
    /// <summary>
    /// Guild info comes with the login reply, so templelevel 2, worth 80 and the intro "Oath" are
    /// what the guild screens start from.
    /// </summary>
    const string Login = "'arealist': {'content': {'arealist': [{'id': '1', 'name': 'S1', 'status': 'new'}]}}, 'login': {'content': {" +
        "'userinfo': {'nickname': 'Liu Bei', 'user_id': '7', 'vip': '2', 'copper': '1000', 'gold': '50'}, 'guildinfo': {'teaminfo': {'name': 'Peach', " +
        "'intro': 'Oath', 'members': '5', 'maxmembers': '30', 'exp': '120', 'templelevel': '2', 'copylevel': '1'}, 'teammemberinfo': {'worth': '80'}}}}";
    /// <summary>
    /// Besides the words the asserts look for, sg_point row 70 pairs armies '899,900' with heads
    /// 'head_a,head_b', which the fight report uses.
    /// </summary>
    const string Texts = "INSERT INTO sg_language VALUES (10224, 'Created'), (10225, 'Type a name'), (10226, 'No guilds'), " +
        "(10227, 'Cancel'), (10229, 'Passwords differ'), (10230, 'Saved'), (10231, 'Password set'), (10232, 'Notice'), " +
        "(10251, 'Done today'), (10252, '-'), (10253, '-'), (10254, ''), (10071, 'Locked'), " +
        "(10912, 'Round {0}'), (11001, '{0}/{1}'), (11002, 'Team of {0}'), (11003, 'Dissolved'), (11004, 'Leave'), " +
        "(11008, 'Drops'), (11009, 'Captain only'), (11010, 'Teams: '), (11015, 'Cost {0}, bought {1}, VIP {2}, left {3}');" +
        "INSERT INTO sg_levelup (id, lv2, lv3) VALUES (2, 200, 300), (5, 150, 400); INSERT INTO sg_vip (id, gangcopys) VALUES (2, '5|10|10');" +
        "INSERT INTO sg_teamcopy VALUES (400101, 'Yellow Turbans', 2, 'boss1', '300', '50001|1', 400102), (400102, 'Dong Zhuo', 3, 'boss2', '500', '', 0);" +
        "INSERT INTO sg_item (id, type, stars, name, icon1) VALUES (50001, 3, 2, 'Iron', 'iron');" +
        "INSERT INTO sg_army VALUES (899, 'Zhang Bao', 70), (900, 'Zhang Jiao', 70); INSERT INTO sg_point VALUES (70, 'head_a,head_b', '899,900');";
    const string U7 = "'user_id': '7', 'userinfo': {'nickname': 'Liu Bei', 'gender': '1'}";
    const string U8 = "'user_id': '8', 'userinfo': {'nickname': 'Guan Yu', 'gender': '0'}";
    /// <summary>
    /// fightdata has one comma-separated entry per round, and the fourth field (777, 778) is the
    /// reporter id a round's replay sends. rewarddata '3|50001|2' gives two Iron on the win screen,
    /// and the two allround fights have opposite winners.
    /// </summary>
    const string Fight = "{'teamcopyteaminfo': {'teamcopy_id': '400101', 'fightdata': '1|2|3|777,1|2|3|778', 'rewarddata': '3|50001|2', 'fightuserlist': [{" + U7 + "}]}, " +
        "'minireporter': {'allsoldiers': [{" + U7 + "}, {" + U8 + "}], 'allround': [[{'defender': {'army_id': '900'}, 'attacker': {'user_id': '7'}, 'winner': 'defender'}, " +
        "{'defender': {'army_id': '899'}, 'attacker': {'user_id': '8'}, 'winner': 'attacker'}]]}}";
    /// <summary>
    /// One teamcopylist entry (id 1, teamcopy 400101) and fight counts 3 of 5, shown as "3/5".
    /// </summary>
    const string Copy = ", '43-1': {'content': {'teamcopylist': [{'id': '1', 'teamcopy_id': '400101', 'passtime': '100', 'teams': '1'}], " +
        "'teamcopy': {'remainfightnums': '3', 'maxfightnums': '5', 'remainhelpnums': '1', 'maxhelpnums': '2', 'buyfightnums': '1'}}}";
    /// <summary>
    /// Team 41 has user_id 7, the logged-in player, which the captain test relies on for the
    /// captain buttons.
    /// </summary>
    const string Room = "'teamcopyteaminfo': {'id': '41', 'teamcopy_id': '400101', 'user_id': '7', 'count': '1', 'fightuserlist': [{'id': '41', " + U7 + "}]}";
    /// <summary>
    /// Path prefixes: P and C are the lobby and team views cloned under V_GuildCopy.
    /// </summary>
    const string V = "UI Root/V_GuildCopy/", P = V + "V_GuildCopyPoint(Clone)/", C = V + "V_GuildCopyPoint_Captain(Clone)/", G = "UI Root/V_GuildCreate/", I = "UI Root/V_GuildInput/";

    /// <summary>Logs in (guild info from the login reply) and opens the guild main, as the guild screens expect.</summary>
    static Play Start(string replies, bool main = true)
    {
        // Each replies string must start with a comma or be empty, because it is spliced after
        // Login inside one object.
        Play p = new Play("{" + Login + replies + "}", Texts);
        p.Click("UI Root/V_Login/EnterBtn");
        // main = false leaves the session on the post-login screen, for tests that reach their
        // screen another way.
        if (main) p.Open("C_GuildMain");
        return p;
    }

    static void Has(Play p, params string[] texts) { foreach (string t in texts) Assert.Contains(t, p.Screen); }

    /// <summary>
    /// i counts the sends of that code in order, so index 1 is the second request.
    /// </summary>
    static string Data(Play p, string code, string key, int i = 0) { return p.Sent(code)[i]["data"][key].Value; }

    /// <summary>
    /// `as` yields null for a missing key or another model type.
    /// </summary>
    static T Model<T>(Play p, string key) where T : ModelBase { return p.Root.MVCManagerInc.get_model(key) as T; }


    /// <summary>Pushes come after their reply: wait (real time) until they are handled.</summary>
    static void Wait(Func<bool> done)
    {
        // At most 250 rounds of 20 ms, about five seconds. Each round runs RunUntilIdle so a push
        // that has arrived gets handled, and the assert after the loop fails on timeout.
        for (int i = 0; i < 250 && !done(); i++) { Thread.Sleep(20); Player.RunUntilIdle(); }
        Assert.True(done());
    }

    /// <summary>The guild list's caller for a player without a guild (outside this code): add the control, then setTag (guild main's own is OtherGuildsBtn).</summary>
    static void Create(Play p, int tag)
    {
        p.Open("C_GuildCreate");
        // setTag(1) makes the list send its first request, page 1.
        Model<M_GuildCreate>(p, "C_GuildCreate").setTag(tag);
        Player.RunUntilIdle();
    }

    [Fact]
    public void GuildListAppliesAndCreates()
    {
        string list = ", '36-1': [{'content': {'teamlist': [{'status': 'guest', 'id': '11', 'name': 'Wei', 'members': '20', " +
            "'maxmembers': '30', 'userinfo': {'nickname': 'Cao Cao', 'level': '50'}}]}}, {'content': {'teamlist': [{'id': '12', 'name': 'Wu'}]}}], '36-5': {'content': {}}, " +
            "'36-3': {'content': {'purse': {'gold': '0'}, 'teaminfo': {'id': '21'}}}";
        using (Play p = Start(list, false))
        {
            Create(p, 1);
            Assert.Equal("1", Data(p, "36-1", "page"));
            Has(p, "V_GuildCreate/Wrap/1/Name: \"Wei\"", "Wrap/1/LeaderName: \"Cao Cao\"");
            p.Click(G + "Wrap/1/Btn");
            Assert.Equal("apply", Data(p, "36-5", "type"));
            // After applying, the row button shows the 'Cancel' text.
            Has(p, "Wrap/1/Btn/BtnLabel: \"Cancel\"");
            p.Click(G + "Wrap/MoreBtn");
            // MoreBtn asks for page 2 and gets the second list entry: Wei stays in row 1 and Wu is
            // added as row 2.
            Assert.Equal("2", Data(p, "36-1", "page", 1));
            Has(p, "V_GuildCreate/Wrap/1/Name: \"Wei\"", "V_GuildCreate/Wrap/2/Name: \"Wu\"");
            p.Click(G + "SearchBtn");
            Has(p, "\"Type a name\"");
            // Searching with an empty name shows a prompt and sends no third list request.
            Assert.Equal(2, p.Sent("36-1").Count);
            p.Click(G + "CreateBtn");
            p.Type(G + "CreateObj/GuildInputName", "Shu");
            p.Click(G + "CreateObj/GoldCreateBtn");
            Assert.Equal("gold", Data(p, "36-3", "type"));
            // The create reply's team id 21 is written into UserInfo, and the view switches to the
            // guild main.
            Assert.Equal("21", p.Root.UserInfo["team_id"].Value);
            Has(p, "\"Created\"");
            Assert.True(Play.Shown("UI Root/V_GuildMain"));
            Assert.False(Play.Shown("UI Root/V_GuildCreate"));
            p.NoErrors();
        }
    }

    [Fact]
    public void OtherGuildsFromGuildMainGoBack()
    {
        using (Play p = Start(", '36-1': {'content': {'teamlist': []}}"))
        {
            p.Click("UI Root/V_GuildMain/OtherGuildsBtn");
            Assert.Equal("1", Data(p, "36-1", "page"));
            Assert.False(Play.Shown("UI Root/V_GuildMain"));
            // Opened from the guild main, the list hides its create button. BackBtn returns to the
            // main and removes the C_GuildCreate control.
            Assert.False(Play.Shown(G + "CreateBtn"));
            Has(p, "\"No guilds\"");
            p.Click(G + "BackBtn");
            Assert.True(Play.Shown("UI Root/V_GuildMain"));
            Assert.Null(p.Root.MVCManagerInc.get_control("C_GuildCreate"));
            p.NoErrors();
        }
    }

    static M_GuildInput Input(Play p, string text, int tag)
    {
        p.Open("C_GuildInput");
        M_GuildInput m = Model<M_GuildInput>(p, "C_GuildInput");
        // The tag chooses what confirm does. In this test, 2 saves the recruit text (36-20), 4
        // changes the password (36-23) and 3 hands the text to the confirm callback.
        m.setInfo(text, tag);
        return m;
    }

    [Fact]
    public void GuildInputSendsNoticeRecruitPasswordOrHandsTheTextOn()
    {
        string r = ", '36-21': {'content': {'teaminfo': {'name': 'Peach', 'intro': 'New oath'}}}, '36-20': {'content': {'teaminfo': {'intro': 'Join'}}}, '36-23': {'content': {}}";
        using (Play p = Start(r))
        {
            p.Click("UI Root/V_GuildMain/AnnouncementBtn");
            // The notice opens prefilled with the intro "Oath" from the login guild info.
            Has(p, "V_GuildInput/Title: \"Notice\"", I + "Input[0] [input \"Oath\"]");
            p.Type(I + "Input[0]", "New oath");
            p.Click(I + "ConfirmBtn");
            Assert.Equal("New oath", Data(p, "36-21", "content"));
            Has(p, "V_GuildMain/Announcement: \"New oath\"");
            Assert.False(Play.Shown(I));

            Input(p, "", 2);
            p.Type(I + "Input[0]", "Join");
            p.Click(I + "ConfirmBtn");
            Assert.Equal("Join", Data(p, "36-20", "content"));
            Has(p, "\"Saved\"");
            // The saved recruit text is also written back into GuildInfo.
            Assert.Equal("Join", p.Root.GuildInfo["teaminfo"]["intro"].Value);

            Input(p, "", 4);
            p.Type(I + "Input[0]", "old");
            p.Type(I + "Input[1]", "new");
            p.Type(I + "Input[2]", "neu");
            p.Click(I + "ConfirmBtn");
            // When the new password fields differ, nothing is sent. 36-23 goes out only after the
            // third field matches the second.
            Has(p, "\"Passwords differ\"");
            Assert.Empty(p.Sent("36-23"));
            p.Type(I + "Input[2]", "new");
            p.Click(I + "ConfirmBtn");
            Assert.Equal("old", Data(p, "36-23", "oldpassword"));
            Assert.Equal("new", Data(p, "36-23", "newpassword"));
            Has(p, "\"Password set\"");
            Assert.False(Play.Shown(I));

            string got = null;
            Input(p, "", 3).confirm = v => got = v;
            p.Type(I + "Input[0]", "Shu");
            p.Click(I + "ConfirmBtn");
            Assert.Equal("Shu", got);
            Assert.False(Play.Shown(I));
            // This total is fixed, so any request from the tag-3 hand-off would raise it.
            Assert.Equal(5, p.Server.Received.Count);
            p.NoErrors();
        }
    }

    [Fact]
    public void GuangongWorshipsTwice()
    {
        string r = ", '36-31': {'content': {'teamtempleinfo': {'alreadytypelist': [], 'remains': '9'}}}, '36-32': [{'status': 1}, " +
            "{'content': {'teamtempleinfo': {'alreadytypelist': ['worth'], 'remains': '8'}, 'teammemberinfo': {'worth': '90'}, 'rewards': '1|0|100', 'purse': {'copper': '5000'}}}, " +
            "{'content': {'teamtempleinfo': {'alreadytypelist': ['worth', 'gold'], 'remains': '7'}, 'teammemberinfo': {'worth': '100'}, 'rewards': ''}}]";
        using (Play p = Start(r))
        {
            p.Click("UI Root/V_GuildMain/ModuleBtns[1]");
            Assert.False(Play.Shown("UI Root/V_GuildMain"));
            string g = "UI Root/V_GuildVisitsGuangong/";
            // "lv.2" follows templelevel 2. The 300 matches the lv3 column of sg_levelup row 2.
            Has(p, g + "Lv: \"lv.2\"", g + "NextLevelNeed: \"300\"", g + "LeftNum: \"9\"");
            p.Click(g + "CanbBaiBtn");
            // The first 36-32 reply is {'status': 1} with no content, and LeftNum stays at 9.
            Has(p, g + "LeftNum: \"9\"");
            p.Click(g + "CanbBaiBtn");
            Assert.Equal("worth", Data(p, "36-32", "type", 1));
            Has(p, g + "PersonalContribute: \"90\"", "V_RewardWindow(Clone)/Grid/icon/Nums: \"100\"");
            // The reward '1|0|100' shows 100 in the reward window, and the reply's purse copper
            // replaces UserInfo copper.
            Assert.Equal("5000", p.Root.UserInfo["copper"].Value);
            p.Click(g + "V_RewardWindow(Clone)/ConfirmBtn");
            p.Click(g + "CanbBaiBtn");
            // The third worship needs the tip's confirm before it sends type "gold".
            p.Click(g + "TipPanel(Clone)/ConfirmBtn");
            Assert.Equal("gold", Data(p, "36-32", "type", 2));
            // With both types in alreadytypelist, the gold label reads 'Done today' and the
            // worship button hides.
            Has(p, g + "GoldCanbaiNum: \"Done today\"");
            Assert.False(Play.Shown(g + "CanbBaiBtn"));
            p.Click(g + "CloseBtn");
            // Back on the guild main, contribution shows worth 100 from the last reply.
            Has(p, "UI Root/V_GuildMain/PersonalContribution: \"100\"");
            p.NoErrors();
        }
    }

    /// <summary>
    /// Registered under "CheckInfo", its method's name. Got keeps the event's Data as a string and
    /// stays null if nothing arrives.
    /// </summary>
    class Listener { public string Got; void CheckInfo(EventData e) { Got = (string)e.Data; } }

    [Fact]
    public void DynamicsItemShowsTheEntryAndAsksForThePlayer()
    {
        using (Play p = Start("", false))
        {
            Listener l = new Listener();
            EventCenter.instance().asyn_add(l, "CheckInfo");
            C_MoveItem[] items = new C_MoveItem[2];
            for (int i = 0; i < 2; i++)
            {
                GameObject v = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/V_MoveItem")) as GameObject;
                v.name = "Move" + i;
                v.transform.parent = SceneConfig.instance().NGUIRoot;
                items[i] = new C_MoveItem();
                items[i].Build(v, v.transform);
                // user_id is 7 - 7 * i, so item 0 gets 7 and item 1 gets 0.
                items[i].Modeler.setInfo(JSON.Parse(("{'content': 'joined', 'createtime': '1500000000', 'userinfo': {'level': '30', 'user_id': '" + (7 - 7 * i) + "', 'gender': '1'}}").Replace('\'', '"')));
            }
            // createtime is seconds since the Unix epoch, shown in local time. The label has
            // unpadded month and day, two spaces, then HH:mm:ss.
            DateTime d = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(1500000000).ToLocalTime();
            Has(p, "Move0/timeLabel: \"" + d.Year + "-" + d.Month + "-" + d.Day + "  " + d.ToString("HH:mm:ss") + "\"");
            Has(p, "Move0/label: \"joined\"");
            Has(p, "Move0/icon [sprite user_icon_1]");
            p.Click("UI Root/Move1/iconBtn");
            // The item with user id 0 raises no CheckInfo event, while item 0 sends "7".
            Assert.Null(l.Got);
            p.Click("UI Root/Move0/iconBtn");
            Assert.Equal("7", l.Got);
            p.NoErrors();
        }
    }

    [Fact]
    public void GuildCopyListsBuysFightsShowsDropsAndReturns()
    {
        string r = Copy + ", '43-13': {'content': {'teamcopy': {'remainfightnums': '4', 'maxfightnums': '6'}, 'purse': {'gold': '30'}}}";
        using (Play p = Start(r))
        {
            p.Click("UI Root/V_GuildMain/ModuleBtns[4]");
            Has(p, V + "Grid/1/Name: \"Yellow Turbans\"", V + "Grid/1/TeamNum: \"Teams: 1\"");
            // Dong Zhuo (400102) has no teamcopylist entry but is listed in row 0. Clicking it
            // further down sends no lobby request.
            Has(p, V + "Grid/0/Name: \"Dong Zhuo\"", V + "LeftTimes: \"3/5\"");
            p.Click(V + "AddFightTimesBtn");
            // The tip's figures are computed by the code. The test pins the whole text.
            Has(p, "TipPanel(Clone)/Content: \"Cost 20, bought 1, VIP 2, left 4\"");
            p.Click("UI Root/TipPanel(Clone)/ConfirmBtn");
            Assert.Single(p.Sent("43-13"));
            // The buy reply replaces the counts and gold: 4 of 6, gold 30.
            Has(p, V + "LeftTimes: \"4/6\"", V + "Gold: \"30\"");
            p.Click(V + "Grid/1/CheckDropBtn");
            // Drops come from sg_teamcopy '50001|1', shown as the item named Iron.
            Has(p, "V_RewardWindow(Clone)/Title: \"Drops\"", "V_RewardWindow(Clone)/Grid/icon/Name: \"Iron\"");
            p.Click("UI Root/V_RewardWindow(Clone)/ConfirmBtn");
            p.Click(V + "Grid/0/IconBtn");
            Assert.Empty(p.Sent("43-2"));
            p.Click(V + "ReturnBtn");
            Assert.True(Play.Shown("UI Root/V_GuildMain"));
            Assert.False(Play.Shown("UI Root/V_GuildCopy"));
            p.NoErrors();
        }
    }

    [Fact]
    public void LobbyJoinsATeamAsMember()
    {
        string r = Copy + ", '43-2': {'content': {'teamcopyteamlist': [{'id': '31', " + U8 + "}]}}, '43-5': {'content': {'teamcopyteaminfo': {'id': '31', " +
            "'teamcopy_id': '400101', 'user_id': '8', 'count': '2', 'fightuserlist': [{'id': '31', " + U8 + "}, {'id': '31', " + U7 + "}]}}}, '43-6': {'content': {}}";
        using (Play p = Start(r))
        {
            p.Open("C_GuildCopy");
            p.Click(V + "Grid/1/IconBtn");
            Assert.Equal("400101", Data(p, "43-2", "teamcopy_id"));
            Has(p, P + "Grid/0/TeamName: \"Team of Guan Yu\"", P + "TeamNum: \"Teams: 1\"");
            p.Click(P + "Grid/0/JoinBtn");
            Assert.Equal("31", Data(p, "43-5", "team_copy_team_id"));
            // Joining removes the lobby control and shows the team view as a member, with the
            // 'Leave' label.
            Assert.Null(p.Root.MVCManagerInc.get_control("C_GuildCopyPoint"));
            Has(p, C + "ReturnBtnLabel: \"Leave\"", C + "Grid/1/CaptainName: \"Liu Bei\"");
            p.Click(C + "AutoSelectBtn");
            // Player 7 is not the team's user 8, so auto-select is refused and no 43-10 is sent.
            Has(p, "\"Captain only\"");
            Assert.Empty(p.Sent("43-10"));
            p.Click(C + "ChatBtn");
            Assert.NotNull(Model<M_Chat>(p, "C_Chat"));
            p.Click(C + "CloseBtn");
            // Closing asks for confirmation, then leaves team 31 with 43-6.
            p.Click("UI Root/TipPanel(Clone)/ConfirmBtn");
            Assert.Equal("31", Data(p, "43-6", "team_copy_team_id"));
            Assert.False(Play.Shown(C));
            p.NoErrors();
        }
    }

    [Fact]
    public void CaptainInvitesHiresOrdersAndFights()
    {
        // Fight gets teamcopy counts spliced in, so the 43-15 reply carries 2 of 5 fights. It also
        // pushes 43-4, which arrives after the reply.
        string r = Copy + ", '43-2': {'content': {'teamcopyteamlist': []}}, '43-3': {'content': {" + Room + "}}, " +
            "'43-7': {'content': {'teamcopyinvitelist': [{" + U8 + "}]}}, '43-17': {'content': {'teamcopyhirelist': [{'user_id': '9', 'userinfo': {'nickname': 'Zhao Yun'}}]}}, " +
            "'43-9': {'content': {" + Room + "}}, '43-11': {'content': {}, 'push': [{'code': '43-2'}, {'code': '43-3'}]}, '43-12': {'content': {" + Room + "}}, " +
            "'43-15': {'content': " + Fight.Replace("'teamcopyteaminfo': {", "'teamcopy': {'remainfightnums': '2', 'maxfightnums': '5'}, 'teamcopyteaminfo': {") + ", 'push': [{'code': '43-4'}]}";
        using (Play p = Start(r))
        {
            p.Open("C_GuildCopy");
            p.Click(V + "Grid/1/IconBtn");
            // An empty team list shows NoTeamTips. Creating sends team_copy_id 1, the list entry's
            // id, not 400101.
            Assert.True(Play.Shown(P + "NoTeamTips"));
            p.Click(P + "CreateTeamBtn");
            Assert.Equal("1", Data(p, "43-3", "team_copy_id"));
            Has(p, C + "Grid/0/TeamsNum: \"1/2\"");
            p.Click(C + "InvitationBtn");
            Has(p, C + "V_GuildCopyInvitation(Clone)/Grid/V_GuildCopyInvitationItem(Clone)/PlayerName: \"Guan Yu\"");
            p.Click(C + "V_GuildCopyInvitation(Clone)/ReturnBtn");
            p.Click(C + "HireBtn");
            Has(p, "Item(Clone)/PlayerName: \"Zhao Yun\"");
            // The hire list is asked for with team 41 from the create reply.
            Assert.Equal("41", Data(p, "43-17", "team_copy_team_id"));
            p.Click(C + "V_GuildCopyInvitation(Clone)/ReturnBtn");
            p.Click(C + "OrderBtn");
            Has(p, "V_GuildCopyFightSortItem(Clone)/PlayerName: \"Liu Bei\"");
            p.Click(C + "V_GuildCopyFightSort(Clone)/ConfirmBtn");
            // Confirming the order sends user ids in fight order, with Liu Bei's 7 first.
            Assert.Equal("7", p.Sent("43-9")[0]["data"]["fight_user_ids"][0].Value);
            Assert.DoesNotContain("V_GuildCopyFightSort", p.Screen);
            p.Click(C + "Grid/0/FightBtn");
            // The 'Dissolved' tip comes with the push, so the test waits in real time instead of
            // only running until idle.
            Wait(() => Play.Shown("UI Root/TipPanel(Clone)"));
            Assert.Equal("41", Data(p, "43-15", "team_copy_team_id"));
            Assert.True(Play.Shown(C + "V_GuildCopyFight/BattleInfoBtn"));
            Has(p, V + "LeftTimes: \"2/5\"", "TipPanel(Clone)/Content: \"Dissolved\"");
            // The tip offers only confirm, and confirming closes the team view.
            Assert.False(Play.Shown("UI Root/TipPanel(Clone)/CancelBtn"));
            p.Click("UI Root/TipPanel(Clone)/ConfirmBtn");
            Assert.False(Play.Shown(C));
            p.NoErrors();
        }
    }

    [Fact]
    public void TeamCopyInviteAsksForInvitations()
    {
        using (Play p = Start("", false))
        {
            GameObject g = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/TeamCopyInvite")) as GameObject;
            g.transform.parent = SceneConfig.instance().NGUIRoot;
            // Built by hand from its prefab. CheckBtn sends one 43-20, and CloseBtn destroys the
            // object.
            g.GetComponent<TeamCopyInvite>().initView(p.Root);
            p.Click("UI Root/TeamCopyInvite(Clone)/CheckBtn");
            Assert.Single(p.Sent("43-20"));
            p.Click("UI Root/TeamCopyInvite(Clone)/CloseBtn");
            Assert.Null(Player.FindPath("UI Root/TeamCopyInvite(Clone)"));
            p.NoErrors();
        }
    }

    /// <summary>The fight's opener: add the control, then Modeler.init(json).</summary>
    static void End(Play p, string name)
    {
        p.Open(name);
        JSONNode json = JSON.Parse(Fight.Replace('\'', '"'));
        // Any name other than C_GuildCopyWin is treated as the lose screen.
        if (name == "C_GuildCopyWin") Model<M_GuildCopyWin>(p, name).init(json);
        else Model<M_GuildCopyLose>(p, name).init(json);
        Player.RunUntilIdle();
    }

    [Fact]
    public void WinShowsNamesRewardsAndCloses()
    {
        using (Play p = Start(""))
        {
            End(p, "C_GuildCopyWin");
            string w = "UI Root/V_GuildCopyWin/";
            Has(p, w + "LeftName: \"Liu Bei\"", w + "RightName: \"Yellow Turbans\"");
            // rewarddata gives item0 as Iron with count 2.
            Has(p, w + "RewardNode/item0/Name: \"Iron\"", w + "RewardNode/item0/Nums: \"2\"");
            p.Click(w + "ConfirmBtn");
            Assert.Null(p.Root.MVCManagerInc.get_control("C_GuildCopyWin"));
            Assert.DoesNotContain("V_GuildCopyWin", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void LoseLeadsToGeneralsAndNeedsThePetModule()
    {
        using (Play p = Start(""))
        {
            End(p, "C_GuildCopyLose");
            string l = "UI Root/V_GuildCopyLose/";
            Has(p, l + "LeftName: \"Liu Bei\"", l + "RightName: \"Yellow Turbans\"");
            p.Click(l + "ArtifactBtn");
            // ArtifactBtn only shows 'Locked', and the lose screen stays up.
            Has(p, "\"Locked\"");
            Assert.True(Play.Shown("UI Root/V_GuildCopyLose"));
            p.Click(l + "StrongerBtn");
            // StrongerBtn switches to the generals page, which removes the lose control.
            Assert.NotNull(p.Root.MVCManagerInc.get_control("C_Generals"));
            Assert.Null(p.Root.MVCManagerInc.get_control("C_GuildCopyLose"));
            p.NoErrors();
        }
    }

    [Fact]
    public void FightReportShowsRoundsAndReplays()
    {
        using (Play p = Start(", '11-6': {'content': {}}"))
        {
            // C_BattleProxy is opened before the lose screen, ahead of the replay click.
            p.Open("C_BattleProxy");
            End(p, "C_GuildCopyLose");
            string f = "UI Root/V_GuildCopyLose/V_GuildFightReport/Node/";
            p.Click("UI Root/V_GuildCopyLose/CheckReportBtn");
            Has(p, f + "0/RoundNum: \"Round 1\"", f + "0/LeftName: \"Liu Bei\"");
            // Round 0's defender is army 900, paired with head_b in sg_point row 70. Round 1's
            // defender 899 gets head_a.
            Has(p, f + "0/RightName: \"Zhang Jiao\"", f + "0/RightIconMc [sprite head_b]");
            Has(p, f + "1/RightIconMc [sprite head_a]");
            // Round 0's defender won, so the right side shows a win and the left side a loss.
            // Round 1's attacker won, so the left side shows the win.
            Assert.True(Play.Shown(f + "0/WinRightMc") && Play.Shown(f + "0/LoseLeftMc") && !Play.Shown(f + "0/WinLeftMc"));
            Assert.True(Play.Shown(f + "1/WinLeftMc"));
            p.Click(f + "1/FightInfoBtn");
            JSONNode sent = p.Sent("11-6")[0];
            // Replaying round 1 sends 778, the fourth field of the second fightdata entry, along
            // with IsMinera "2".
            Assert.Equal("778", sent["reporter_id"].Value);
            Assert.Equal("2", sent["IsMinera"].Value);
            p.Click("UI Root/V_GuildCopyLose/V_GuildFightReport/CloseBtn");
            Assert.DoesNotContain("V_GuildFightReport", p.Screen);
            p.NoErrors();
        }
    }
}
