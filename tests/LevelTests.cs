/*
 * Scenario tests for the first level and the game-over scene. Each test drives the game through
 * the inherited Do helper with text commands: load a scene, click or call on a named object, spawn
 * a prefab under a parent, or advance frames. It then reads scene objects, components and static
 * game fields directly. Objects are found by name, so spawned copies are addressed with their
 * "(Clone)" suffix. PickFour and Spawn are the shared setup steps, and several tests also set
 * static fields such as GameLoop.loop, GameTimer.currentWave or Score.score to set up their case.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Loads Level 01, picks Gold Vein, Arrow Tower, Canon Tower and Gravestone in that order, and
    /// closes the selector. Click order becomes the build bar's button order, so the Canon Tower
    /// button is the third one laid out in the bar test.
    /// </summary>
    static void PickFour()
    {
        Do("load \"Level 01\"", "click \"Gold Vein Choice(Clone)\"", "click \"Arrow Tower Choice(Clone)\"", "click \"Canon Tower Choice(Clone)\"", "click \"Gravestone Choice(Clone)\"", "call \"Tower Selector\" DoneSelecting");
    }

    static GameObject Spawn(string prefab, string parent, float x, float y)
    {
        // The new copy is taken to be the parent's last child, which holds because parenting
        // appends to the child list. The parent is looked up with GameObject.Find, so the first
        // active object with that name is the one used.
        Do($"spawn \"{prefab}\" \"{parent}\" {x} {y}");
        return GameObject.Find(parent).transform.Cast<Transform>().Last().gameObject;
    }

    static float HealthOf(GameObject go) => go.GetComponent<Health>().health;

    [Fact]
    public void TowerSelectionTakesFourUnlockedPicksWhileTimeStands()
    {
        Do("load \"Level 01\"");
        // Loading the level opens tower selection with Time.timeScale at 0, so nothing moves until
        // selection ends.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("(4, 3.18, 0)", GameObject.Find("Magic Tower Choice(Clone)").transform.position.ToString());
        Assert.Equal(new Color(0, 0, 0, 0), GameObject.Find("Magic Tower Choice(Clone)").GetComponentInChildren<Text>().color);
        var bar = Get<ButtonManager>("Button Bar");

        // Magic Tower is not unlocked yet, since it is added to the unlocked list further down, so
        // only three of these four clicks produce buttons.
        Do("click \"Magic Tower Choice(Clone)\"", "click \"Wall Choice(Clone)\"", "click \"Gold Vein Choice(Clone)\"", "click \"Arrow Tower Choice(Clone)\"");
        Assert.Equal(3, bar.currentButtonArray.Count);
        Assert.False(Exists("Proceed Button"));
        // DoneSelecting with only three picks does not close the selector, and time stays stopped.
        Do("call \"Tower Selector\" DoneSelecting");
        Assert.Equal(0f, Time.timeScale);
        // Canon Tower fills the fourth slot, and the asserted list of four shows that the
        // following Gravestone click is ignored because the bar is full.
        Do("click \"Canon Tower Choice(Clone)\"", "click \"Gravestone Choice(Clone)\"");
        Assert.Equal(new[] { "Wall Button", "Gold Vein Button", "Arrow Tower Button", "Canon Tower Button" }, bar.currentButtonArray.Select(b => b.name));
        Assert.True(Exists("Proceed Button"));
        // Clicking a choice that is already picked removes it, so Wall leaves and Gravestone takes
        // the freed slot at the end of the list.
        Do("click \"Wall Choice(Clone)\"", "click \"Gravestone Choice(Clone)\"");
        Assert.Equal("Gravestone Button", bar.currentButtonArray.Last().name);

        // ShowHide moves the selector window to z = -20, and the second ShowHide in the next step
        // brings it back before the info steps.
        Do("call \"Tower Selector\" ShowHide");
        Assert.Equal(-20f, GameObject.Find("Selector Window").transform.position.z);
        Do("call \"Tower Selector\" ShowHide", "call \"Tower Selector\" ShowInfo", "spawn Particles Defenders 0 0", "click \"Wall Choice(Clone)\"");
        Assert.Equal(4, bar.currentButtonArray.Count);
        Do("call \"Tower Selector\" HideInfo", "frames");
        Assert.False(Exists("Particles(Clone)"));
        Assert.False(Exists("Info"));

        // Unlocking is done on the player data directly. After ResetUnlocked the Magic Tower
        // choice accepts clicks and fills the slot that Gravestone gives up.
        Get<PlayerDataManager>("Player Data").unlockedDefenders.Add("Magic Tower");
        Do("call \"Tower Selector\" ResetUnlocked", "click \"Gravestone Choice(Clone)\"", "click \"Magic Tower Choice(Clone)\"");
        Assert.Equal("Magic Tower Button", bar.currentButtonArray.Last().name);

        // With four picks, DoneSelecting ends selection: time runs at 1 and the selector objects
        // are gone.
        Do("call \"Tower Selector\" DoneSelecting");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Exists("Selector Window") || Exists("Selector Buttons") || Exists("Show Hide Button"));
    }

    [Fact]
    public void BuildBarLaysOutSelectsAndCoolsDown()
    {
        PickFour();
        // SetLayout builds one button per pick plus a Shovel button. Canon Tower is the third
        // pick, so its button lands at (3, 6), while Shovel sits at (5.1, 6.5).
        Do("call \"Button Bar\" SetLayout", "frames");
        Assert.Equal("(3, 6, 0)", GameObject.Find("Canon Tower Button(Clone)").transform.position.ToString());
        Assert.Equal("(5.1, 6.5, 0)", GameObject.Find("Shovel Button(Clone)").transform.position.ToString());
        Text canonCost = GameObject.Find("Canon Tower Button(Clone)").GetComponentInChildren<Text>();
        Assert.Equal(("150", Color.yellow), (canonCost.text, canonCost.color));
        Get<GoldDisplay>("Gold").UseStars(10);
        Do("frames");
        Assert.Equal(Color.red, canonCost.color);

        Do("click \"Canon Tower Button(Clone)\"");
        // Clicking a defender button selects it: its sprite stays white, other buttons such as
        // Gold Vein dim to 0.4 grey, and the Selection Border moves onto it.
        Assert.Equal("Canon Tower", Button.selectedDefender.name);
        Assert.Equal(Color.white, GameObject.Find("Canon Tower Button(Clone)").GetComponentInChildren<SpriteRenderer>().color);
        Assert.Equal(new Color(0.4f, 0.4f, 0.4f), GameObject.Find("Gold Vein Button(Clone)").GetComponentInChildren<SpriteRenderer>().color);
        Assert.Equal("(3, 6, 0)", GameObject.Find("Selection Border").transform.position.ToString());
        Do("click \"Shovel Button(Clone)\"");
        Assert.Equal("(5.1, 6.5, 0)", GameObject.Find("Selection Border").transform.position.ToString());

        // A click while the game is paused does not change the selection, so Shovel is still
        // selected after unpausing.
        Do("call \"Pause Button\" PauseGame", "click \"Canon Tower Button(Clone)\"", "call \"Pause Button\" PauseGame");
        Assert.Equal("Shovel", Button.selectedDefender.name);

        var cooldown = GameObject.Find("Canon Tower Button(Clone)").GetComponent<CoolDown>();
        // Forcing the cooldown value to 0 starts a fresh cooldown. After 41 frames the slider
        // reads about 0.5 and the background is the darker (0.2, 0.15, 0.10). By frame 86 (41 +
        // 45) the button is ready and the colour is back to (0.4, 0.3, 0.2).
        cooldown.cdValue = 0;
        Do("frames 41");
        Assert.False(cooldown.isReady);
        Assert.Equal(0.5f, GameObject.Find("Canon Tower Button(Clone)").GetComponentInChildren<Slider>().value, 2);
        Assert.Equal(new Color(0.2f, 0.15f, 0.10f), GameObject.Find("Canon Tower Button(Clone)").GetComponentInChildren<Image>().color);
        Do("frames 45");
        Assert.True(cooldown.isReady);
        Assert.Equal(new Color(0.4f, 0.3f, 0.2f), GameObject.Find("Canon Tower Button(Clone)").GetComponentInChildren<Image>().color);

        Do("call \"Button Bar\" ResetButtonLayout", "frames");
        Assert.Empty(GameObject.FindGameObjectsWithTag("DefenderButton"));
    }

    [Fact]
    public void GoldMineAddsGoldAndUseStarsRefusesWhatItCannotPay()
    {
        // One AddGold call from a spawned Gold Vein brings the total to 175, and the Gold text
        // shows the same value.
        Do("load \"Level 01\"", "spawn \"Gold Vein\" Defenders 1 1", "frames", "call \"Gold Vein(Clone)\" AddGold");
        GoldDisplay gold = Get<GoldDisplay>("Gold");
        Assert.Equal((175, "175"), (gold.gold, TextOf("Gold")));
        // A cost above the gold fails and spends nothing. A cost equal to all of it, 175, succeeds
        // and leaves 0.
        Assert.Equal(GoldDisplay.Status.FAILURE, gold.UseStars(200));
        Assert.Equal(175, gold.gold);
        Assert.Equal(GoldDisplay.Status.SUCCESS, gold.UseStars(175));
        Assert.Equal("0", TextOf("Gold"));
    }

    [Fact]
    public void TowersFireOnlyAtAttackersAheadInTheirLaneAndInRange()
    {
        PickFour();
        // The tower stands at x = 2 in lane 3, and each attacker below tests one rule: the Orc at
        // 9.95 is too far away, the Skeleton is in lane 2, and the Zombie at 1 is behind the
        // tower. None of them starts the attack.
        GameObject tower = Spawn("Arrow Tower", "Defenders", 2, 3);
        Animator animator = tower.GetComponent<Animator>();
        Spawn("Orc", "Lane 3", 9.95f, 3);
        Spawn("Skeleton", "Lane 2", 4, 2);
        Spawn("Zombie", "Lane 3", 1, 3);
        Do("frames");
        Assert.False(animator.GetBool("isAttacking"));
        // On the first frame the Troll at 7.1 does not start the attack, but within ten more
        // frames the tower is attacking.
        Spawn("Troll", "Lane 3", 7.1f, 3);
        Do("frames");
        Assert.False(animator.GetBool("isAttacking"));
        Do("frames 10");
        Assert.True(animator.GetBool("isAttacking"));

        // Fire spawns an Arrow under Projectiles. Five frames later it is at x = 2.9, ahead of the
        // tower at 2.
        Do("call \"Arrow Tower(Clone)\" Fire", "frames 5");
        GameObject arrow = GameObject.Find("Arrow(Clone)");
        Assert.Equal("Projectiles", arrow.transform.parent.name);
        Assert.Equal(2.9f, arrow.transform.position.x, 3);
        Do("call \"Arrow(Clone)\" OnTriggerEnter2D \"Troll(Clone)\"", "call \"Arrow(Clone)\" OnTriggerEnter2D \"Troll(Clone)\"");
        Assert.Equal(95f, HealthOf(GameObject.Find("Troll(Clone)")));
        Assert.Equal(0f, arrow.GetComponent<SpriteRenderer>().color.a);
        Do("frames 6");
        Assert.False(arrow);

        // A second arrow that reaches the Projectile Collider is gone after one frame.
        Do("call \"Arrow Tower(Clone)\" Fire", "frames", "call \"Projectile Collider\" OnTriggerEnter2D \"Arrow(Clone)\"", "frames");
        Assert.False(Exists("Arrow(Clone)"));
    }

    [Fact]
    public void FlyersTakeSixTimesFromAntiAirAndHalfFromBadAntiAir()
    {
        PickFour();
        GameObject bat = Spawn("Bat", "Lane 2", 8, 2);
        Spawn("Scout Tower", "Defenders", 2, 2);
        Spawn("Magic Tower", "Defenders", 3, 2);
        Spawn("Canon Tower", "Defenders", 4, 2);
        Do("frames", "call \"Scout Tower(Clone)\" Fire", "call \"Magic Tower(Clone)\" Fire", "call \"Canon Tower(Clone)\" Fire", "frames");
        // Health is set to 100 after the projectiles are fired, so each drop is exact: Magic Bolt
        // takes 10, Cannonball 15 and Scout Arrow 18.
        bat.GetComponent<Health>().health = 100;
        Do("call \"Magic Bolt(Clone)\" OnTriggerEnter2D \"Bat(Clone)\"");
        Assert.Equal(90f, HealthOf(bat));
        Do("call \"Cannonball(Clone)\" OnTriggerEnter2D \"Bat(Clone)\"");
        Assert.Equal(75f, HealthOf(bat));
        Do("call \"Scout Arrow(Clone)\" OnTriggerEnter2D \"Bat(Clone)\"");
        Assert.Equal(57f, HealthOf(bat));
    }

    [Fact]
    public void AttackersWalkAttackAndDie()
    {
        PickFour();
        GameObject orc = Spawn("Orc", "Lane 3", 6, 3);
        Do("frames 10");
        // Ten frames of walking move the Orc from x = 6 to about 5.8, which is some 0.02 per
        // frame.
        Assert.InRange(orc.transform.position.x, 5.78f, 5.82f);
        Assert.Equal(20f, HealthOf(orc));

        Spawn("Arrow Tower", "Defenders", 7, 3);
        // The Arrow Tower at x = 7 is behind the Orc, which walks toward lower x, so contact with
        // it starts no attack. The Canon Tower at 5 lies ahead, and contact with it does start
        // one.
        Do("frames", "call \"Orc(Clone)\" OnTriggerEnter2D \"Arrow Tower(Clone)\"");
        Assert.False(orc.GetComponent<Animator>().GetBool("isAttacking"));
        GameObject tower = Spawn("Canon Tower", "Defenders", 5, 3);
        Do("frames", "call \"Orc(Clone)\" OnTriggerEnter2D \"Canon Tower(Clone)\"", "call \"Orc(Clone)\" StrikeCurrentTarget");
        Assert.True(orc.GetComponent<Animator>().GetBool("isAttacking"));
        // The Canon Tower reads 110 after one strike and 95 after the smash, which takes 15 more.
        Assert.Equal(110f, HealthOf(tower));
        Do("call \"Orc(Clone)\" SmashCurrentTarget");
        Assert.Equal(95f, HealthOf(tower));

        Spawn("Ghost", "Lane 3", 6, 3);
        Do("frames", "call \"Orc(Clone)\" OnTriggerEnter2D \"Ghost Aura\"", "call \"Orc(Clone)\" OnTriggerEnter2D \"Ghost Aura\"");
        Assert.Equal(15f, orc.GetComponent<Attackers>().damage);
        Do("call \"Orc(Clone)\" OnTriggerExit2D \"Ghost Aura\"");
        Assert.Equal(10f, orc.GetComponent<Attackers>().damage);

        // At 10 health, one strike of the Orc's 10 damage destroys the tower within two frames.
        // The Orc then stops attacking because its target is gone.
        tower.GetComponent<Health>().health = 10;
        Do("call \"Orc(Clone)\" StrikeCurrentTarget", "frames 2");
        Assert.False(tower);
        Assert.False(orc.GetComponent<Animator>().GetBool("isAttacking"));

        // A slow counter of 1 cuts the Orc's speed: it covers 0.06 in five frames, which is 0.012
        // per frame against about 0.02 unslowed. Its sprite is tinted (0.75, 0.75, 1).
        orc.GetComponent<Attackers>().slowCounter = 1;
        Do("frames");
        float x = orc.transform.position.x;
        Do("frames 5");
        Assert.Equal(0.06f, x - orc.transform.position.x, 3);
        Assert.Equal(new Color(0.75f, 0.75f, 1f), orc.GetComponentInChildren<SpriteRenderer>().color);

        // Damage equal to the Orc's 20 health kills it, and its destruction shows after one frame.
        orc.GetComponent<Health>().DealDamage(20);
        Do("frames");
        Assert.False(orc);
    }

    [Fact]
    public void AttackersSkipBombsAndHealthScalesWithLoopOrWave()
    {
        PickFour();
        // Loop 2 and wave 4 give a Troll 200 health and a Cyclop 20. The Troll passes the Bomb
        // without attacking it.
        GameLoop.loop = 2;
        GameTimer.currentWave = 4;
        GameObject troll = Spawn("Troll", "Lane 1", 6, 1), cyclop = Spawn("Cyclop", "Lane 2", 6, 2);
        Spawn("Bomb", "Defenders", 5, 1);
        Do("frames", "call \"Troll(Clone)\" OnTriggerEnter2D \"Bomb(Clone)\"");
        Assert.Equal((200f, 20f), (HealthOf(troll), HealthOf(cyclop)));
        Assert.False(troll.GetComponent<Animator>().GetBool("isAttacking"));

        // With only the wave dropped to 0, a new Cyclop gets 1 health, so the Cyclop's health
        // changes with the wave.
        GameTimer.currentWave = 0;
        GameObject weak = Spawn("Cyclop", "Lane 4", 6, 4);
        Do("frames");
        Assert.Equal(1f, HealthOf(weak));
    }

    [Fact]
    public void OrcRiderJumpsTheFirstStoneAndAttacksWhatFollows()
    {
        PickFour();
        GameObject rider = Spawn("Orc Rider", "Lane 1", 6, 1);
        Spawn("Gravestone", "Defenders", 5, 1);
        // The first Gravestone contact makes the rider jump instead of attack. Jumpfalse ends the
        // jump, after which the same Gravestone is attacked and one strike leaves it at 290.
        Do("frames", "call \"Orc Rider(Clone)\" OnTriggerEnter2D \"Gravestone(Clone)\"");
        Animator animator = rider.GetComponent<Animator>();
        Assert.Equal((true, false), (animator.GetBool("isJumping"), animator.GetBool("isAttacking")));
        Assert.Contains("jump trigger", animator.triggers);
        Do("call \"Orc Rider(Clone)\" Jumpfalse", "call \"Orc Rider(Clone)\" OnTriggerEnter2D \"Gravestone(Clone)\"", "call \"Orc Rider(Clone)\" StrikeCurrentTarget");
        Assert.True(animator.GetBool("isAttacking"));
        Assert.Equal(290f, HealthOf(GameObject.Find("Gravestone(Clone)")));
    }

    [Fact]
    public void BombExplodesUnderGroundAttackersOnly()
    {
        PickFour();
        GameObject bomb = Spawn("Bomb", "Defenders", 4, 2), zombie = Spawn("Zombie", "Lane 2", 4.2f, 2);
        Spawn("Bat", "Lane 2", 4, 2);
        Spawn("Ghost", "Lane 2", 4, 2);
        // Contacts with the Bat and the Ghost leave the Bomb untouched, with no trigger and no
        // Explosion. Only the Zombie fires the isExploding trigger.
        Do("frames", "call \"Bomb(Clone)\" OnTriggerEnter2D \"Bat(Clone)\"", "call \"Bomb(Clone)\" OnTriggerEnter2D \"Ghost(Clone)\"");
        Assert.Empty(bomb.GetComponent<Animator>().triggers);
        Assert.False(Exists("Explosion"));
        Do("call \"Bomb(Clone)\" OnTriggerEnter2D \"Zombie(Clone)\"");
        Assert.Equal(new[] { "isExploding Trigger" }, bomb.GetComponent<Animator>().triggers);

        // The Explosion hits both the Zombie and the Bomb. The Zombie is gone on the next frame,
        // while the Bomb lasts longer and is gone only after ten more frames.
        Do("call \"Bomb(Clone)\" Explode", "frames", "call Explosion OnTriggerEnter2D \"Zombie(Clone)\"", "call Explosion OnTriggerEnter2D \"Bomb(Clone)\"", "frames");
        Assert.False(zombie);
        Assert.True(bomb);
        Do("frames 10");
        Assert.False(bomb);
    }

    [Fact]
    public void StoneIsAttackedOnlyFromTheRight()
    {
        PickFour();
        GameObject stone = Spawn("Gravestone", "Defenders", 5, 1);
        Spawn("Orc", "Lane 1", 4, 1);
        // The Orc at x = 4 is left of the stone at 5 and sets no trigger. The Zombie at 5.5, on
        // the stone's right, sets off isAttacked.
        Do("frames", "call \"Gravestone(Clone)\" OnTriggerStay2D \"Orc(Clone)\"");
        Assert.Empty(stone.GetComponent<Animator>().triggers);
        Spawn("Zombie", "Lane 1", 5.5f, 1);
        Do("call \"Gravestone(Clone)\" OnTriggerStay2D \"Zombie(Clone)\"");
        Assert.Equal(new[] { "isAttacked trigger" }, stone.GetComponent<Animator>().triggers);
    }

    [Fact]
    public void PauseStopsAndResumesTime()
    {
        PickFour();
        // PauseGame toggles. The first call stops time, shows the Pause Menu and swaps the button
        // sprite to "pause pressed", and the second call undoes all three.
        Do("call \"Pause Button\" PauseGame");
        Assert.Equal((0f, true, "pause pressed"), (Time.timeScale, Exists("Pause Menu"), Get<Image>("Pause Button").sprite.name));
        Do("call \"Pause Button\" PauseGame");
        Assert.Equal((1f, false, "pause"), (Time.timeScale, Exists("Pause Menu"), Get<Image>("Pause Button").sprite.name));
        Do("call \"Pause Button\" OptionsMenu");
        Assert.True(Exists("Options Panel"));
    }

    [Fact]
    public void ScoreStartsAtZeroOnTheFirstLevelAndTurnsIntoGemsOnce()
    {
        // Score is set to 40 before the first level loads, yet it counts from zero afterwards:
        // UpdateScore 12.6 gives a wave score of 12.6, shown rounded as 13.
        Score.score = 40;
        Do("load \"Level 01\"", "call Score UpdateScore 12.6", "frames");
        Assert.Equal(("13", 12.6f), (TextOf("Score Text"), Score.waveScore));
        // UpdateGems is called twice but pays out once, giving 13 gems rather than 26, and the
        // count is still 13 after Start.
        Do("call Score UpdateGems", "call Score UpdateGems");
        Assert.Equal(13, Get<PlayerDataManager>("Player Data").gems);
        Start();
        Assert.Equal(13, Get<PlayerDataManager>("Player Data").gems);

        // On loop 2, loading Level 01 keeps the score at 12.6 instead of clearing it.
        GameLoop.loop = 2;
        Do("load \"Level 01\"");
        Assert.Equal(12.6f, Score.score);
    }

    [Fact]
    public void EndRewardIsFivePercentOfTheScoreOrFifty()
    {
        PickFour();
        // With a score of 2000 on the game-over scene, the reward is 5%, which is 100, and the gem
        // count reads 2000 before any reward is paid.
        Do("call Score UpdateScore 2000", "load \"05 Game Over\"", "frames 5");
        Assert.Equal("100", TextOf("Reward Text"));
        Assert.Equal(2000, Get<PlayerDataManager>("Player Data").gems);
        // The reward window opens at half scale and reaches full size within ten more frames.
        Assert.Equal(0.5f, GameObject.Find("Reward Window").transform.localScale.x, 3);
        Do("frames 10");
        Assert.True(GameObject.Find("Reward Window").transform.localScale.x >= 1);
        Do("call \"Reward Window\" Reward");
        Assert.Equal("rewardedVideo", Advertisement.shown.Single());
        Assert.False(Exists("Reward Window"));
        Start();
        Assert.Equal(2100, Get<PlayerDataManager>("Player Data").gems);

        // At a score of 800, 5% would be 40, which is below the floor, so the reward is 50.
        // Closing the window without the video adds nothing.
        Score.score = 800;
        Do("load \"05 Game Over\"");
        Assert.Equal("50", TextOf("Reward Text"));
        Do("call \"Reward Window\" CloseWindow");
        Assert.False(Exists("Reward Window"));
        Assert.Equal(2100, Get<PlayerDataManager>("Player Data").gems);
    }

    [Fact]
    public void ShredderRemovesWhateverEntersIt()
    {
        PickFour();
        Spawn("Orc", "Lane 3", 0, 3);
        Spawn("Wall", "Defenders", 0, 2);
        // An attacker and a defender that enter the Shredder are both gone after one frame.
        Do("call Shredder OnTriggerEnter2D \"Orc(Clone)\"", "call Shredder OnTriggerEnter2D \"Wall(Clone)\"", "frames");
        Assert.False(Exists("Orc(Clone)") || Exists("Wall(Clone)"));
    }
}
