/*
 * Exercises the shop and bestiary scenes. Gems are given through Player Data, and the Shop or
 * Bestiary commands then step through a list that wraps at both ends. Each result is read from the
 * named text objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class ShopTests : Play
{
    [Fact]
    public void ShopBrowsesBothWaysAndUnlocksOnlyWithMoreGemsThanTheCost()
    {
        // With 150 gems, the first defender, Gold Vein, has a gem cost of 0, so no unlock button
        // is shown.
        Do("call \"Player Data\" AddGems 150", "load \"03 Shop\"");
        Assert.Equal(new[] { "50", "Gold Vein", "Economy", "0", "50", "5 seconds", "0", "Gives 25 gold", "0", "150" },
            new[] { "Cost", "Name", "Role", "Damage", "Health", "Cooldown", "Range", "Special", "Gem Cost", "Gems" }.Select(TextOf));
        Assert.False(Exists("Unlock Button"));

        // Going back from the first defender wraps to the last one, Magic Tower.
        Do("call Shop PreviousDefender", "frames");
        Assert.Equal("Magic Tower", TextOf("Name"));
        Assert.True(Exists("Unlock Button"));
        Do("call Shop NextDefender", "call Shop NextDefender", "frames");
        Assert.Equal("Arrow Tower", TextOf("Name"));
        // Backing up from Arrow Tower passes Gold Vein and Magic Tower and lands on Scout Tower;
        // one more step back reaches Bomb.
        Do("call Shop PreviousDefender", "call Shop PreviousDefender", "call Shop PreviousDefender", "frames");
        Assert.Equal("Scout Tower", TextOf("Name"));
        Do("call Shop PreviousDefender", "frames");
        Assert.Equal("Bomb", TextOf("Name"));

        var data = Get<PlayerDataManager>("Player Data");
        // Bomb costs 50 gems, so 150 drops to 100, and the unlock is reported as patron progress.
        Do("call Shop UnlockDefender", "frames");
        Assert.Equal((100, "100"), (data.gems, TextOf("Gems")));
        Assert.Contains("Bomb", data.unlockedDefenders);
        Assert.False(Exists("Unlock Button"));
        Assert.Equal(new[] { "ACHIEVEMENT_ID_PATRON" }, Reports.progress.Select(p => p.id));

        // Magic Tower costs 100; with exactly 100 gems the unlock is refused, because more gems
        // than the cost are needed.
        Do("call Shop NextDefender", "call Shop NextDefender", "call Shop UnlockDefender");
        Assert.Equal(100, data.gems);
        Assert.DoesNotContain("Magic Tower", data.unlockedDefenders);
        Assert.True(Exists("Unlock Button"));

        data.AddGems(1);
        // With 101 gems the unlock succeeds and leaves 1 gem.
        Do("call Shop UnlockDefender");
        Assert.Equal(new[] { "ACHIEVEMENT_ID_PATRON", "ACHIEVEMENT_ID_PATRON", "ACHIEVEMENT_ID_RESSOURCEFUL" }, Reports.progress.Select(p => p.id));
        // The restart shows the purchase was saved without an explicit Save call.
        Start();
        Assert.Equal(1, Get<PlayerDataManager>("Player Data").gems);
        Assert.Contains("Magic Tower", Get<PlayerDataManager>("Player Data").unlockedDefenders);
    }

    [Fact]
    public void ScoutTowerUnlockIsNoPatron()
    {
        // Six steps forward from Gold Vein reach Scout Tower; 50 minus 20 left means it costs 30
        // gems, and no patron progress is reported for it.
        Do("call \"Player Data\" AddGems 50", "load \"03 Shop\"", "call Shop NextDefender", "call Shop NextDefender", "call Shop NextDefender", "call Shop NextDefender", "call Shop NextDefender", "call Shop NextDefender", "call Shop UnlockDefender");
        Assert.Equal("Scout Tower", TextOf("Name"));
        Assert.Equal(20, Get<PlayerDataManager>("Player Data").gems);
        Assert.Empty(Reports.progress);
    }

    [Fact]
    public void BestiaryShowsTheChosenAttackerStandingWithHealthByDifficulty()
    {
        Do("load \"04 Bestiary\"");
        // At normal difficulty the Orc shows 20 health.
        Assert.Equal(new[] { "Orc", "10", "20", "None", "normal" }, new[] { "Name", "Damage", "Health", "Special", "Difficulty" }.Select(TextOf));
        Do("call Bestiary PreviousAttacker", "frames");
        Assert.Equal(("Ghost", "40"), (TextOf("Name"), TextOf("Health")));
        // Ten frames after two steps, only one attacker exists, standing at x 0 and y 2, so the
        // earlier attackers are gone.
        Do("call Bestiary NextAttacker", "frames", "call Bestiary NextAttacker", "frames 10");
        Assert.Equal("Orc Rider", TextOf("Name"));
        Assert.Single(Object.FindObjectsOfType<Attackers>());
        Assert.Equal(2f, GameObject.Find("Orc Rider(Clone)").transform.position.y);
        Assert.Equal(0f, GameObject.Find("Orc Rider(Clone)").transform.position.x);

        PlayerPrefsManager.SetDifficulty(1);
        Do("load \"04 Bestiary\"");
        // The same Orc shows 15 health on easy and 25 on hard.
        Assert.Equal(("15", "easy", Color.green), (TextOf("Health"), TextOf("Difficulty"), Get<UnityEngine.UI.Text>("Difficulty").color));
        PlayerPrefsManager.SetDifficulty(3);
        Do("load \"04 Bestiary\"");
        Assert.Equal(("25", "hard", Color.red), (TextOf("Health"), TextOf("Difficulty"), Get<UnityEngine.UI.Text>("Difficulty").color));
    }
}
