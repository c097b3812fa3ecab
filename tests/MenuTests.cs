/*
 * Exercises the menu side of the game through the Play base class, which gives each test a fresh
 * save folder. A test sets stored preferences or sends host commands with Do. It then calls Start
 * to relaunch the game on the same saved data, and reads components back by object name.
 * Preferences, options sliders, news and version checks, player data, ads and achievement reports
 * are all checked this way.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void SettingsAreStoredWithinTheirRangesAndLastAcrossStarts()
    {
        // 0.8 is stored; 1.5 is out of range, so it is only logged, and after the restart the
        // volume still reads 0.8.
        PlayerPrefsManager.SetMasterVolume(0.8f);
        PlayerPrefsManager.SetMasterVolume(1.5f);
        Assert.True(Logged("Master Volume out of range"));
        // 3 is kept; 0 and 4 are rejected, so the restart below still reads 3.
        PlayerPrefsManager.SetDifficulty(3);
        PlayerPrefsManager.SetDifficulty(0);
        PlayerPrefsManager.SetDifficulty(4);
        PlayerPrefsManager.UnlockLevel(7);
        // Level 8 is outside the build order, so it is logged instead of being unlocked.
        PlayerPrefsManager.UnlockLevel(8);
        Assert.True(Logged("Trying to unlock level not in build order"));
        PlayerPrefsManager.SetTutorialPlayed(1);
        PlayerPrefsManager.SetShowHp(1);
        PlayerPrefsManager.SetHighScore(250);

        // Relaunching proves that every value set above was stored rather than held in memory.
        Start();
        Assert.Equal(0.8f, PlayerPrefsManager.GetMasterVolume());
        Assert.Equal(3f, PlayerPrefsManager.GetDifficulty());
        Assert.True(PlayerPrefsManager.IsLevelUnlocked(7));
        Assert.False(PlayerPrefsManager.IsLevelUnlocked(6));
        // Even with the raw key written directly, level 8 still reads as locked, so the unlock
        // check depends on more than that key.
        PlayerPrefs.SetInt("level_unlocked8", 1);
        Assert.False(PlayerPrefsManager.IsLevelUnlocked(8));
        Assert.Equal(1, PlayerPrefsManager.GetTutorialPlayed());
        // First run reads 1 although this test never set it.
        Assert.Equal(1f, PlayerPrefsManager.GetFirstRun());
        Assert.Equal(1f, PlayerPrefsManager.GetShowHp());
        Assert.Equal(250f, PlayerPrefsManager.GetHighScore());
    }

    [Fact]
    public void FirstLaunchStoresDefaultsAndLaterLaunchesApplyTheVolume()
    {
        // A first launch stores volume 1, difficulty 2 and first run 1, and the music source
        // starts at that stored volume.
        Assert.Equal(1f, PlayerPrefsManager.GetMasterVolume());
        Assert.Equal(2f, PlayerPrefsManager.GetDifficulty());
        Assert.Equal(1f, PlayerPrefsManager.GetFirstRun());
        Assert.Equal(1f, Get<AudioSource>("Music Manager").volume);

        PlayerPrefsManager.SetMasterVolume(0.4f);
        // After a relaunch, the stored 0.4 reaches the music source.
        Start();
        Assert.Equal(0.4f, Get<AudioSource>("Music Manager").volume);
    }

    [Fact]
    public void OptionsPreviewTheVolumeAndStoreOnlyOnSave()
    {
        PlayerPrefsManager.SetShowHp(1);
        Do("load \"02 Options\"");
        Assert.Equal(1f, Get<Slider>("Volume Slider").value);
        Assert.Equal(2f, Get<Slider>("Difficulty Slider").value);
        Assert.Equal(1f, Get<Slider>("Hp Slider").value);
        Assert.Equal("normal", TextOf("Difficulty Label"));

        // "frames" runs a frame so the slider changes take effect; the music previews 0.3 while
        // the stored volume stays 1 (checked below).
        Do("set \"Volume Slider\" 0.3", "set \"Difficulty Slider\" 1", "frames");
        Assert.Equal(0.3f, Get<AudioSource>("Music Manager").volume);
        Assert.Equal(("easy", Color.green), (TextOf("Difficulty Label"), Get<Text>("Difficulty Label").color));
        Do("set \"Difficulty Slider\" 3", "frames");
        Assert.Equal(("hard", Color.red), (TextOf("Difficulty Label"), Get<Text>("Difficulty Label").color));
        Assert.Equal(1f, PlayerPrefsManager.GetMasterVolume());

        // SetDefaults moves the sliders to 1, 2 and 0 but stores nothing, so show-HP still reads
        // 1.
        Do("call Options SetDefaults");
        Assert.Equal(new[] { 1f, 2f, 0f }, new[] { "Volume Slider", "Difficulty Slider", "Hp Slider" }.Select(s => Get<Slider>(s).value));
        Assert.Equal(1f, PlayerPrefsManager.GetShowHp());

        // SaveAndExit stores all three slider values and loads "01 Menu"; two frames let the scene
        // switch finish.
        Do("set \"Volume Slider\" 0.6", "set \"Difficulty Slider\" 3", "call Options SaveAndExit", "frames 2");
        Assert.Equal((0.6f, 3f, 0f), (PlayerPrefsManager.GetMasterVolume(), PlayerPrefsManager.GetDifficulty(), PlayerPrefsManager.GetShowHp()));
        Assert.Equal("01 Menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DifficultyLabelFollowsTheStoredDifficulty()
    {
        // The stored difficulty 2 shows as "(Normal)" in yellow; 1 and 3 map to Easy in green and
        // Hard in red after each relaunch.
        Assert.Equal(("(Normal)", Color.yellow), (TextOf("Difficulty"), Get<Text>("Difficulty").color));
        PlayerPrefsManager.SetDifficulty(1);
        Start();
        Assert.Equal(("(Easy)", Color.green), (TextOf("Difficulty"), Get<Text>("Difficulty").color));
        PlayerPrefsManager.SetDifficulty(3);
        Start();
        Assert.Equal(("(Hard)", Color.red), (TextOf("Difficulty"), Get<Text>("Difficulty").color));
    }

    [Fact]
    public void HpBarsSliderStartsAtTheStoredValueAndStoresItsValue()
    {
        PlayerPrefsManager.SetShowHp(1);
        Do("load \"Level 01\"", "call \"Pause Button\" OptionsMenu", "frames");
        Assert.Equal(1f, Get<Slider>("Hp Bars").value);
        // ChangeValue is called explicitly after setting the slider, and it stores 0.
        Do("set \"Hp Bars\" 0", "call \"Hp Bars\" ChangeValue");
        Assert.Equal(0f, PlayerPrefsManager.GetShowHp());
    }

    [Fact]
    public void SoundVolumeIsMasterVolumeTimesItsModifier()
    {
        PlayerPrefsManager.SetMasterVolume(0.8f);
        Start();
        // Master volume 0.8 giving 0.4 means the button sounds use a modifier of 0.5; the
        // comparison allows three decimal places.
        Assert.Equal(0.4f, Get<AudioSource>("Button Sounds").volume, 3);
    }

    [Fact]
    public void NewsComesFromTheNewsServerAndTheVersionDecidesTheWindow()
    {
        // The base class points http_proxy at closed port 9, so the news request fails, no window
        // opens and the error text is shown.
        Assert.False(Exists("News Window"));
        Assert.Equal("Error loading news.", GameObject.Find("News Checker").GetComponent<WebTextFileChecker>().newsText.text);

        string folder = Directory.CreateTempSubdirectory().FullName, root = RepoRoot();
        File.WriteAllText(Path.Combine(folder, "news.txt"), "Fresh news");
        File.WriteAllText(Path.Combine(folder, "version.txt"), "1.0");
        using Process server = Process.Start(new ProcessStartInfo("dotnet", new[] { Path.Combine(root, "stubs/NewsServer/bin/Debug/net10.0/NewsServer.dll"), "18765", Path.Combine(folder, "news.txt"), Path.Combine(folder, "version.txt") }) { RedirectStandardOutput = true });
        try
        {
            // Waits for the server's first line of output before any request is made.
            server.StandardOutput.ReadLine();
            // Sends the game's web requests through the stub server.
            System.Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:18765");
            Start();
            // With version text "1.0" no window opens; after the file is changed to "1.1", the
            // next start shows the window with the served news.
            Assert.False(Exists("News Window"));
            File.WriteAllText(Path.Combine(folder, "version.txt"), "1.1");
            Start();
            Assert.Equal("Fresh news", TextOf("News Text"));
            Assert.Equal(new Vector3(18, 50, 0).ToString(), GameObject.Find("News Window").transform.position.ToString());
        }
        finally
        {
            // Runs in finally so the server stops even when an assertion fails.
            server.Kill();
        }

        Do("call \"News Checker\" ShowAbout");
        Assert.True(Exists("About"));
        Do("call \"News Checker\" HideAbout");
        Assert.False(Exists("About"));
    }

    /// <summary>
    /// Walks up from the test binaries' directory until a folder containing "stubs" is found; if
    /// none exists, the walk reaches a null directory and Path.Combine throws.
    /// </summary>
    static string RepoRoot()
    {
        string dir = System.AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    [Fact]
    public void LinkStoreWindowAndTitleGradient()
    {
        Do("call Link OpenURL");
        // Application.openedUrls records each link the game opens.
        Assert.Equal(new[] { "https://example.com/" }, Application.openedUrls);

        Do("call Store ShowWindow");
        Assert.True(Exists("Store Window"));
        Do("call Store HideWindow");
        Assert.False(Exists("Store Window"));

        // Three vertices at y 5, 0 and 20; the gradient gives 0 red at the lowest and 255 at the
        // highest, and 5 is a quarter of the way up, so it gives 63.
        var mesh = new VertexHelper(new[] { 5f, 0f, 20f }.Select(y => new UIVertex { position = new Vector3(0, y, 0) }).ToList());
        Get<TextGradient>("Title").ModifyMesh(mesh);
        var vertices = new List<UIVertex>();
        mesh.GetUIVertexStream(vertices);
        Assert.Equal(new[] { 63, 0, 255 }, vertices.Select(v => (int)v.color.r));
    }

    [Fact]
    public void PlayerDataIsSavedAndLoadedByTheNextStart()
    {
        var data = Get<PlayerDataManager>("Player Data");
        // A fresh save starts with 9 unlocked defenders and no gems.
        Assert.Equal(9, data.unlockedDefenders.Count);
        Assert.Equal(0, data.gems);
        // 120 added minus 20 removed leaves 100 gems; Save writes playerData.dat into the
        // persistent data folder.
        Do("call \"Player Data\" AddGems 120", "call \"Player Data\" RemoveGems 20", "call \"Player Data\" NoAds", "call \"Player Data\" Save");
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "playerData.dat")));

        Start();
        data = Get<PlayerDataManager>("Player Data");
        Assert.Equal((100, true, 9), (data.gems, data.noAds, data.unlockedDefenders.Count));

        // Leaving the menu and returning must not create a second PlayerDataManager.
        Do("load \"02 Options\"", "load \"01 Menu\"");
        Assert.Single(Object.FindObjectsOfType<PlayerDataManager>());
    }

    [Fact]
    public void EveryThirdCallShowsAnAdUnlessNoAdsWasBought()
    {
        // Six calls show two "video" ads, one on every third call.
        for (int i = 0; i < 6; i++) Do("call \"Ad Manager\" IncreaseCounter");
        Assert.Equal(new[] { "video", "video" }, Advertisement.shown);
        Do("call \"Ad Manager\" RewardAd");
        Assert.Equal("rewardedVideo", Advertisement.shown.Last());
        Assert.True(Logged("Video completed - Offer a reward to the player"));

        Get<PlayerDataManager>("Player Data").NoAds();
        Get<PlayerDataManager>("Player Data").Save();
        // The no-ads purchase is saved before the restart, so the menu shows the empty text
        // instead of the button.
        Start();
        Assert.True(Exists("Empty Text"));
        Assert.False(Exists("No Ads Button"));
        for (int i = 0; i < 3; i++) Do("call \"Ad Manager\" IncreaseCounter");
        // The list is expected empty after the restart, so no ad has been recorded since the game
        // was relaunched.
        Assert.Empty(Advertisement.shown);
    }

    [Fact]
    public void AchievementsWinScreenAndLeaderboardAreReported()
    {
        Do("call Achievements Patron", "call Achievements Guardian", "call Achievements TutorialEnd");
        // Patron and TutorialEnd report full progress of 100, while Guardian reports an increment
        // of 1.
        Assert.Equal(new[] { ("ACHIEVEMENT_ID_PATRON", 100.0), ("ACHIEVEMENT_ID_TUTORIAL_END", 100.0) }, Reports.progress);
        Assert.Equal(("ACHIEVEMENT_ID_GUARDIAN", 1), Reports.increments.Single());

        Do("load \"06 Win\"");
        Assert.Contains(("ACHIEVEMENT_ID_SANCTUARY_DEFENDER", 1), Reports.increments);
        Assert.Contains(("ACHIEVEMENT_ID_TWENTY_NINE_WAVES", 100.0), Reports.progress);

        // A score of 12.6 is reported to the leaderboard as the whole number 13.
        Score.score = 12.6f;
        Do("load \"05 Game Over\"");
        Assert.Equal(("LEADERBOARD_ID", 13L), Reports.scores.Last());
    }
}
