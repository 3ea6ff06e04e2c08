/*
 * Opens each listed control in turn in one Play, with nothing closed in between. Each entry in the
 * first list must get a view object that is active in the hierarchy. The second list is checked
 * only for a model registered under its name.
 */
using Xunit;

/// <summary>Every screen opens from `open C_X` with its view built from its prefab.</summary>
public class ScreensTests
{
    [Fact]
    public void EveryScreenOpensWithItsView()
    {
        // Each screen is opened with add_control, and its view is read back from get_control.
        string[] screens = { "C_GuildMain", "C_Astrology", "C_CampBattle", "C_CampFightResult", "C_CrossServerFightPrepare", "C_CrossServerFightPrizes",
            "C_CrossServerFightReoprt", "C_CrossServerFightResult", "C_CrossServerFightReward", "C_CrossServerReward", "C_CrossServerRoundDetail",
            "C_FashionDress", "C_FashionDressHouse", "C_GeneralsAdvanced", "C_GuildCopy", "C_GuildCopyLose", "C_GuildCopyWin", "C_GuildCreate",
            "C_GuildInput", "C_GuildVisitsGuangong", "C_LoginDays", "C_PKPrepare", "C_PKReoprt", "C_PKRewards", "C_PropItemTips", "C_SignIn",
            "C_VIP", "C_VIPWelfare", "C_HeroInfo", "C_HeroStrength", "C_StrengthChoose", "C_Squad", "C_ChangeEquip", "C_ChangeHero",
            "C_GrowthProject", "C_LevelGift", "C_LevelTurntable", "C_TurntablePreview", "C_WeekenShop", "C_Destiny", "C_LineUp",
            "C_LimitShop", "C_LimitLottery", "C_LimitWheel", "C_SingleRecharge", "C_SelfLogin",
            "C_PeopleInfo", "C_Generals", "C_CrossServerFight", "C_CrossServerFightOver", "C_CrossServerFightDescription" };
        // These names are checked through get_model only, with no view checked.
        string[] models = { "C_Chat", "C_Activity", "C_GameMenu", "C_BattleProxy", "C_Battle", "C_EquipInfo", "C_SuitEquipInfo", "C_TreasureInfo",
            "C_PetDetailInfo", "C_RankingWindow", "C_FashionList", "C_FashionStrength", "C_PKDescription", "C_PKSilverPool", "C_Shop", "C_Arena" };
        // An empty reply object leaves the game on the login page, with no user logged in.
        using (Play p = new Play("{}"))
        {
            foreach (string name in screens)
            {
                p.Root.MVCManagerInc.add_control(name, null);
                ControlBase control = p.Root.MVCManagerInc.get_control(name);
                Assert.True(control.ViewerGameObj != null, name);
                Assert.True(control.ViewerGameObj.activeInHierarchy, name);
            }
            foreach (string name in models)
            {
                p.Root.MVCManagerInc.add_control(name, null);
                Assert.True(p.Root.MVCManagerInc.get_model(name) != null, name);
            }
        }
    }
}
