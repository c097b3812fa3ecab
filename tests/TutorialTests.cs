/*
 * Plays the tutorial scene step by step through host commands. Each Step runs its commands and one
 * frame, then checks the tutorial state. Checks cover placement, the defenders and cells the
 * tutorial refuses, skipping, and loading every registered scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using Xunit;

public class TutorialTests : Play
{
    /// <summary>
    /// The extra frame lets the commands take effect before the state is compared.
    /// </summary>
    static void Step(int state, params string[] commands)
    {
        Do(commands);
        Do("frames");
        Assert.Equal(state, TutorialManager.state);
    }

    static void ShootOrc()
    {
        // Fires four times, hitting the orc directly through the arrow's trigger, with six frames
        // after each hit.
        for (int i = 0; i < 4; i++) Do("call \"Arrow Tower(Clone)\" Fire", "frames", "call \"Arrow(Clone)\" OnTriggerEnter2D \"Orc(Clone)\"", "frames 6");
    }

    [Fact]
    public void TutorialPlaysThroughToTheFirstLevel()
    {
        Do("load Tutorial");
        Assert.Equal("Welcome to Sanctuary Defense!", TextOf("Tutorial Text"));
        Assert.True(Exists("Skip Button") && Exists("Next Button"));
        // Three NextState calls reach state 2; there the Next button is hidden and the pointer
        // arrow sits at (4, 5, 0).
        Step(2, "call \"Tutorial Manager\" NextState", "call \"Tutorial Manager\" NextState", "call \"Tutorial Manager\" NextState");
        Assert.False(Exists("Next Button"));
        Assert.Equal("(4, 5, 0)", GameObject.Find("Tutorial Arrow").transform.position.ToString());
        Step(3, "click \"Gold Vein Button\"");
        // Placing a Gold Vein drops the gold from 150 to 100.
        Step(4, "click Grid 1.4 3.6");
        Assert.Equal("100", TextOf("Gold"));
        // A second vein is refused with the failure sound and the state stays 4; after 50 frames
        // the same click advances to 5.
        Step(4, "click Grid 2 4");
        Assert.Equal("failure", Get<AudioSource>("Grid").clip.name);
        Step(5, "frames 50", "click Grid 2 4");
        Step(6, "call \"Tutorial Manager\" NextState");
        Step(7, "click \"Arrow Tower Button\"");
        // With an orc spawned, the arrow tower click leaves the state at 7 until two AddGold calls
        // come first.
        Step(7, "spawn Orc Spawner 9 4", "click Grid 3 4");
        Step(8, "call \"Gold Vein(Clone)\" AddGold", "call \"Gold Vein(Clone)\" AddGold", "click Grid 3 4");
        Assert.Equal("Let's see the result of your defense.", TextOf("Tutorial Text"));
        ShootOrc();
        Step(12, "call \"Tutorial Manager\" NextState", "call \"Tutorial Manager\" NextState", "call \"Tutorial Manager\" NextState");
        Step(13, "click \"Gravestone Button\"");
        Step(14, "frames 50", "call \"Gold Vein(Clone)\" AddGold", "call \"Gold Vein(Clone)\" AddGold", "click Grid 8 4");
        Step(15, "spawn Orc Spawner 9 4", "call \"Tutorial Manager\" NextState");
        Assert.Equal("As you will see, it can be useful.", TextOf("Tutorial Text"));
        ShootOrc();
        Step(17, "call \"Tutorial Manager\" NextState");
        Step(18, "click \"Shovel Button\"");
        // The shovel removes the gravestone, leaving three defenders.
        Step(19, "click Grid 8 4", "frames");
        Assert.Equal(3, GameObject.Find("Defenders").transform.childCount);
        Step(21, "call \"Tutorial Manager\" NextState", "call \"Tutorial Manager\" NextState");
        // Reaching state 21 reports the tutorial-end achievement; one more step loads build index
        // 6 and marks the tutorial played.
        Assert.Equal("ACHIEVEMENT_ID_TUTORIAL_END", Reports.progress.Last().id);
        Do("call \"Tutorial Manager\" NextState", "frames 2");
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, PlayerPrefsManager.GetTutorialPlayed());

        Do("load Tutorial");
        // Once the tutorial has been played, the skip button is no longer offered.
        Assert.False(Exists("Skip Button"));
    }

    [Fact]
    public void TutorialRefusesOtherDefendersCellsAndSteps()
    {
        // Before the tutorial asks for it, the Gold Vein button selects nothing.
        Do("load Tutorial", "click \"Gold Vein Button\"", "frames");
        Assert.Null(Button.selectedDefender);
        Step(2, "call \"Tutorial Manager\" NextState", "call \"Tutorial Manager\" NextState");
        Step(2, "click \"Arrow Tower Button\"", "click \"Gravestone Button\"", "click \"Shovel Button\"", "call \"Tutorial Manager\" NextState");
        Assert.Null(Button.selectedDefender);
        Step(3, "click \"Gold Vein Button\"");
        // In state 3 these cells are refused without spending gold, playing a sound or placing a
        // defender.
        Step(3, "click Grid 2 4", "click Grid 3 4");
        Assert.Equal("150", TextOf("Gold"));
        Assert.Null(Get<AudioSource>("Grid").clip);
        Assert.Equal(0, GameObject.Find("Defenders").transform.childCount);
    }

    [Fact]
    public void SkipMarksTheTutorialPlayedAndStartsTheLevel()
    {
        Do("load Tutorial", "call \"Tutorial Buttons\" Skip", "frames 2");
        Assert.Equal(("Level 01", 1), (SceneManager.GetActiveScene().name, PlayerPrefsManager.GetTutorialPlayed()));
    }

    [Fact]
    public void EveryRegisteredSceneLoadsAndRuns()
    {
        foreach (string scene in Scenes.Names)
        {
            // Three frames let each scene start and run after it loads.
            Do($"load \"{scene}\"", "frames 3");
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
        // No scene may log a message starting with "Error: ".
        Assert.DoesNotContain(UnityEngine.Debug.logged, m => m.StartsWith("Error: "));
    }
}
