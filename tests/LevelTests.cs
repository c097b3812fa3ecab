using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void GoldMineAddsGoldAndUseStarsRefusesWhatItCannotPay()
    {
        Do("load \"Level 01\"", "spawn \"Gold Vein\" Defenders 1 1", "frames", "call \"Gold Vein(Clone)\" AddGold");
        GoldDisplay gold = Get<GoldDisplay>("Gold");
        Assert.Equal(175, gold.gold);
        Assert.Equal("175", TextOf("Gold"));

        Assert.Equal(GoldDisplay.Status.FAILURE, gold.UseStars(200));
        Assert.Equal(175, gold.gold);
        Assert.Equal(GoldDisplay.Status.SUCCESS, gold.UseStars(100));
        Assert.Equal("75", TextOf("Gold"));
    }
}
