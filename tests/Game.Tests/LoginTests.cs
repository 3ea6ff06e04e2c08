/*
 * Drives the login start through Play: the area list and picking an area, the enter button's login
 * request, role creation and the invite code. Each test checks the screen dump, the requests
 * received by code and the root's stored user data. Texts supplies the two prompts shown for an
 * empty name and an empty code.
 */
using Xunit;

/// <summary>The start: login areas, create role, invite code.</summary>
public class LoginTests
{
    /// <summary>
    /// Area 7 is new and has one user entry, area 8 is hidden and area 9 is closed.
    /// </summary>
    const string Areas = "'arealist': {'content': {'arealist': [{'id': '7', 'name': 'S7', 'status': 'new', 'userlist': [{'id': '1'}]}, {'id': '8', 'name': 'Hidden', 'status': 'hidden'}, {'id': '9', 'name': 'S9', 'status': 'close'}]}}";
    const string Texts = "INSERT INTO sg_language VALUES (10268, 'name please'), (10269, 'code please');";

    [Fact]
    public void StartShowsTheAreasAndAClickSelectsOne()
    {
        using (Play p = new Play("{" + Areas + "}"))
        {
            string screen = p.Screen;
            // The count in full-width parentheses is the length of the area's userlist, 1 here.
            // The first area is preselected.
            Assert.Contains("UI Root/V_Login/AreaGrid/item0/AreaName: \"S7 （1）\"", screen);
            Assert.Contains("UI Root/V_Login/AreaName: \"S7\"", screen);
            Assert.DoesNotContain("Hidden", screen);
            // item2 is the closed area S9, which carries the maintenance tag and can still be
            // selected.
            Assert.True(UnityEngine.Player.FindPath("UI Root/V_Login/AreaGrid/item2/MaintenanceTag").activeSelf);
            p.Click("UI Root/V_Login/AreaGrid/item2/BgBtn");
            Assert.Contains("UI Root/V_Login/AreaName: \"S9\"", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void NewAccountCreatesARoleAndEntersHome()
    {
        string replies = "{" + Areas + ", 'login': {'content': {}}, 'register': {'content': {'userinfo': {'nickname': 'Liu', 'level': '1'}}}}";
        using (Play p = new Play(replies, Texts))
        {
            p.Click("UI Root/V_Login/EnterBtn");
            // The login request's data is the selected area's id.
            Assert.Equal("7", p.Sent("login")[0]["data"].Value);
            Assert.Contains("V_CreatRole", p.Screen);
            Assert.DoesNotContain("V_Login", p.Screen);

            // The name field arrives filled, so an untouched field can be sent.
            string first = UnityEngine.Player.FindPath("UI Root/V_CreatRole/NickName").GetComponent<UIInput>().value;
            Assert.False(string.IsNullOrEmpty(first));
            // Picking gender 1 and then 0 leaves only 0 selected, and the register step stores "0"
            // in Config.
            p.Click("UI Root/V_CreatRole/GenderBtn[1]");
            p.Click("UI Root/V_CreatRole/GenderBtn[0]");
            Assert.True(UnityEngine.Player.FindPath("UI Root/V_CreatRole/GenderSelectObjs[0]").activeSelf);
            Assert.False(UnityEngine.Player.FindPath("UI Root/V_CreatRole/GenderSelectObjs[1]").activeSelf);

            // With an empty name, text 10268 is shown and no register request goes out.
            p.Type("UI Root/V_CreatRole/NickName", "");
            p.Click("UI Root/V_CreatRole/CreatBtn");
            Assert.Contains("\"name please\"", p.Screen);
            Assert.Empty(p.Sent("register"));

            p.Type("UI Root/V_CreatRole/NickName", "Liu");
            p.Click("UI Root/V_CreatRole/CreatBtn");
            // The register reply's userinfo becomes the root's user info, and the create page
            // closes.
            Assert.Equal("Liu", p.Sent("register")[0]["data"].Value);
            Assert.Equal("0", p.Root.Config["Gender"].Value);
            Assert.Equal("Liu", p.Root.UserInfo["nickname"].Value);
            Assert.DoesNotContain("V_CreatRole", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void InviteCodeIsAskedForAndSent()
    {
        // needinvite '1' leads to the invite page, and the code goes out as an http_request.
        string replies = "{" + Areas + ", 'login': {'content': {'needinvite': '1'}}, 'http_request': {'content': {'userinfo': {'nickname': 'Liu'}}}}";
        using (Play p = new Play(replies, Texts))
        {
            p.Click("UI Root/V_Login/EnterBtn");
            // An empty code shows text 10269 and sends nothing.
            p.Click("UI Root/V_InviteCode/ConfirmBtn");
            Assert.Contains("\"code please\"", p.Screen);
            Assert.Empty(p.Sent("http_request"));
            p.Type("UI Root/V_InviteCode/InputCode", "AB12");
            p.Click("UI Root/V_InviteCode/ConfirmBtn");
            Assert.Equal("AB12", p.Sent("http_request")[0]["data"].Value);
            Assert.DoesNotContain("V_InviteCode", p.Screen);
            p.NoErrors();
        }
    }

    [Fact]
    public void AFailedLoginStaysOnTheLoginScreen()
    {
        // A non-zero status is shown as the language text whose id equals the status, 1010 here,
        // and the login page stays.
        string replies = "{" + Areas + ", 'login': {'status': 1010, 'content': {}}}";
        using (Play p = new Play(replies, "INSERT INTO sg_language VALUES (1010, 'server busy');"))
        {
            p.Click("UI Root/V_Login/EnterBtn");
            Assert.Contains("\"server busy\"", p.Screen);
            Assert.Contains("V_Login", p.Screen);
        }
    }
}
