using SimpleJSON;
using Xunit;

/// <summary>The game's data services (issue 4).</summary>
public class DataTests
{
    const string Rows = "INSERT INTO sg_item (id, type, stars, name, icon1) VALUES (5001, 3, 4, 'Pill', 'i5001'), (6001, 1, 5, 'Sword', 'i6001');" +
        "INSERT INTO sg_hero (id, name, stars, headpic) VALUES (101, 'Guan Yu', 5, 'h101');";

    [Fact]
    public void RewardDataAddsToThePurseAndTheBag()
    {
        using (Play p = new Play("{}", Rows))
        {
            p.Root.UserInfo["copper"] = "50";
            RewardData data = new RewardData();
            data.init(p.Root, new JSONData("1|0|100,3|5001|2"));
            Assert.Equal(150, p.Root.UserInfo["copper"].AsInt);
            Assert.Equal(2, p.Root.BagDataInc.getGoodsByItemId(5001)[0].getCount());
            Assert.Single(data.getRewardResource());
            Assert.Equal("Pill", data.getRewardItems()[0]["name"].Value);
        }
    }

    [Fact]
    public void RewardInfoNamesAnItemAndAHero()
    {
        using (Play p = new Play("{}", Rows))
        {
            JSONNode item = StringUtil.getRewardInfo(p.Root, "3|5001|2");
            Assert.Equal("Pill", item["name"].Value);
            Assert.Equal("2", item["count"].Value);
            Assert.Equal("4", item["stars"].Value);
            JSONNode hero = StringUtil.getRewardInfo(p.Root, "4|101|1");
            Assert.Equal("Guan Yu", hero["name"].Value);
            Assert.Equal("h101", hero["icon"].Value);
            Assert.Null(StringUtil.getRewardInfo(p.Root, "3|9999|1"));
        }
    }

    [Fact]
    public void BagIsFullWhenItsCapacityIsReached()
    {
        using (Play p = new Play("{}", Rows))
        {
            RewardData data = new RewardData();
            data.init(p.Root, new JSONData("3|5001|1,3|6001|1"));
            Assert.Equal(0, p.Root.BagDataInc.checkBagFull());
            p.Root.UserInfo["propbag"] = "2";
            Assert.Equal(0, p.Root.BagDataInc.checkBagFull());
            p.Root.UserInfo["equipbag"] = "1";
            Assert.Equal(1, p.Root.BagDataInc.checkBagFull());
        }
    }
}
