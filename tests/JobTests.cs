/*
 * Plays the example's scenes through the stub engine and checks which objects are shown, what
 * PlayerPrefs holds and what was printed. Each test calls Start, which points PlayerPrefs at a new
 * temporary file holding the given key=value lines, captures console output, rebuilds the main
 * menu and plays one frame so every script's Start has run. Buttons are pressed by calling the
 * scripts' public methods through reflection. Engine.Frame and Engine.Play then move time forward,
 * so Update, waiting coroutines and requested scene loads take effect. The engine's state is
 * static, so the tests must run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes as a player would: presses buttons, holds Escape, waits.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Collects everything printed since the first Start of this test; a second Start in the same
    /// test keeps adding to it.
    /// </summary>
    readonly StringWriter printed = new StringWriter();

    /// <summary>
    /// A start with a PlayerPrefs file of its own holding these key=value lines.
    /// </summary>
    void Start(params string[] prefs)
    {
        // A new file per Start means saved values from an earlier test or run never leak in.
        var path = Path.GetTempFileName();
        File.WriteAllLines(path, prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS", path);
        // Output is redirected before the menu is built, so the "[device] loads scene" line and
        // any ads are captured.
        Console.SetOut(printed);
        Restart();
    }

    /// <summary>
    /// Reloads scene 0 and plays one frame, keeping the current prefs file, so values the menu
    /// saved on the last run are read back.
    /// </summary>
    static void Restart()
    {
        Scenes.Start();
        Engine.Frame();
    }

    /// <summary>
    /// Objects[0] is the first object built: "Menu" in the main menu, which carries MainMenu,
    /// LevelSelect and PlayLoadingBar, or "Loading" in a level scene, which carries NextLoadingBar.
    /// </summary>
    static T Script<T>() => Engine.Objects[0].components.OfType<T>().First();

    /// <summary>
    /// No frame is played; tests call Engine.Frame themselves when the effect needs Update or a
    /// load.
    /// </summary>
    static void Press<T>(string button) => typeof(T).GetMethod(button).Invoke(Script<T>(), null);

    /// <summary>
    /// Unlike GameObject.Find, this also finds inactive objects; a name with no object throws
    /// instead of returning false.
    /// </summary>
    static bool Shown(string name) => Engine.Objects.Find(o => o.name == name).activeSelf;

    int Lines(string start) => printed.ToString().Split('\n').Count(l => l.StartsWith(start));

    [Fact]
    public void MenuOpensWithThePlayPanelAndOnceOnTheLevelPanelWhenBackFromGame()
    {
        Start();
        Assert.True(Shown("PlayPanel") && Shown("Title") && Shown("SoundOff"));
        Assert.False(Shown("SoundOn") || Shown("LevelPanal"));

        // Second Start: a new prefs file with BackFromGame set, so the menu is built again with
        // the level panel open.
        Start("BackFromGame=1", "Just=1");
        Assert.True(Shown("LevelPanal"));
        Assert.False(Shown("Title") || Shown("PlayPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("BackFromGame"));
        // Same file, now holding BackFromGame=0, so the level panel stays closed.
        Restart();
        Assert.False(Shown("LevelPanal"));
    }

    [Fact]
    public void MenuPanelsOpenAndClose()
    {
        Start("Just=1");
        Press<MainMenu>("Play");
        Assert.True(Shown("LevelPanal") && Shown("backbutton"));
        Assert.False(Shown("MenuImage") || Shown("PlayPanel"));
        Press<MainMenu>("BacktoMainMenu");
        Assert.True(Shown("MenuImage") && Shown("PlayPanel"));
        Assert.False(Shown("LevelPanal") || Shown("backbutton"));

        Press<MainMenu>("Shop");
        Assert.False(Shown("PlayPanel"));
        Press<MainMenu>("BacktoMenu");
        Assert.True(Shown("PlayPanel"));
        Press<MainMenu>("OnNo");
        Assert.False(Shown("PlayPanel"));
        Assert.True(Shown("Title"));

        Start("Just=1");
        Press<MainMenu>("OnBack");
        Assert.True(Shown("Title"));
        Assert.Equal(0, PlayerPrefs.GetInt("Just"));
        Press<MainMenu>("Play");
        Press<MainMenu>("DayPanel");
        Assert.False(Shown("LevelPanal"));
    }

    [Fact]
    public void SoundTurnsOffAndOn()
    {
        Start();
        Press<MainMenu>("OnSoundOff");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Shown("SoundOn") && !Shown("SoundOff"));
        Assert.Equal(0, PlayerPrefs.GetInt("SoundValue"));
        Press<MainMenu>("OnSoundOn");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown("SoundOff") && !Shown("SoundOn"));
        Assert.Equal(1, PlayerPrefs.GetInt("SoundValue"));
    }

    [Fact]
    public void LinksOpenTheirOwnAddresses()
    {
        Start();
        Press<MainMenu>("FaceBookButton");
        Press<MainMenu>("MoreGames");
        Press<MainMenu>("RateUs");
        Assert.Equal(3, printed.ToString().Split('\n').Where(l => l.StartsWith("[device] opens https://")).Distinct().Count());
    }

    [Fact]
    public void YesQuits()
    {
        Start();
        Press<MainMenu>("OnYes");
        Assert.True(Engine.Quit);
        Assert.Equal(1, Lines("[device] quits"));
    }

    [Fact]
    public void LevelPlayLoadsTheTown()
    {
        Start();
        Press<MainMenu>("LevelPlay");
        // LevelPlay only requests the load; the scene is swapped at the end of this frame.
        Engine.Frame();
        Assert.Equal("SimpleTown", Scenes.BuildList[Application.loadedLevel]);
    }

    [Fact]
    public void SavedProgressOpensLevelsAndMissingKeysStartAtOne()
    {
        // Missing un_lock and un_lock_Rain are expected to read 1 once the menu has started. With
        // Night at 4, covers 2 to 4 are hidden and cover 5 is still shown.
        Start("un_lock_Night=4");
        Assert.Equal(1, PlayerPrefs.GetInt("un_lock"));
        Assert.Equal(1, PlayerPrefs.GetInt("un_lock_Rain"));
        Assert.Equal(4, PlayerPrefs.GetInt("un_lock_Night"));
        Assert.False(Shown("Night_load_2") || Shown("Night_load_3") || Shown("Night_load_4"));
        Assert.True(Shown("Night_load_5") && Shown("load_2") && Shown("RainLoad_2"));
    }

    [Fact]
    public void EveryCoverAtOrBelowTheSavedNumberIsHidden()
    {
        // Trace for n = 8: 8 > 1 shows load_8, 8 <= 12 hides Night_load_8, 8 > 7 shows RainLoad_8.
        Start("un_lock=1", "un_lock_Night=12", "un_lock_Rain=7");
        for (var n = 2; n <= 10; n++)
        {
            Assert.True(Shown("load_" + n));
            Assert.False(Shown("Night_load_" + n));
            Assert.Equal(n > 7, Shown("RainLoad_" + n));
        }
    }

    [Theory]
    [InlineData(2, "DayPanal")]
    [InlineData(3, "NightPanal")]
    [InlineData(4, "RainPanal")]
    public void BackFromALevelReopensItsMode(int scene, string list)
    {
        // levelNext holds the level scene index 2, 3 or 4, and the menu is expected to reopen that
        // mode's list and then clear the key.
        Start("levelNext=" + scene);
        Assert.True(Shown(list));
        Assert.False(Shown("StagesPanel") || Shown("PlayPanel") || Shown("MenuImage"));
        Assert.Equal(0, PlayerPrefs.GetInt("levelNext"));
    }

    [Fact]
    public void BackFromTheTownLeavesTheMenu()
    {
        Start("levelNext=1");
        Assert.True(Shown("StagesPanel") && Shown("PlayPanel") && Shown("MenuImage"));
        Assert.False(Shown("DayPanal") || Shown("NightPanal") || Shown("RainPanal"));
    }

    [Fact]
    public void StagesSwapForLevelListsAndBack()
    {
        Start();
        foreach (var (button, list) in new[] { ("DayPanel", "DayPanal"), ("NightPanel", "NightPanal"), ("SnowPanel", "RainPanal") })
        {
            Press<LevelSelect>(button);
            Assert.True(Shown(list) && !Shown("StagesPanel"));
            Press<LevelSelect>("BackTostages");
            Assert.True(Shown("StagesPanel") && !Shown(list));
        }

        Press<MainMenu>("Play");
        // Frame resets Key to None, so Escape is held for exactly this one frame.
        Engine.Key = KeyCode.Escape;
        Engine.Frame();
        Assert.True(Shown("LevelPanal") && Shown("btn_back_stage") && !Shown("btn_back"));
    }

    [Fact]
    public void EscapeDoesNothingWhileTheLevelPanelIsHidden()
    {
        Start();
        Engine.Key = KeyCode.Escape;
        Engine.Frame();
        Assert.False(Shown("LevelPanal") || Shown("btn_back_stage"));
    }

    [Fact]
    public void EachLevelButtonLoadsItsLevelInItsMode()
    {
        foreach (var (list, button, mode, stage) in new[] { ("DayPanel", "level_", "DayPanal", 1), ("NightPanel", "Nightlevel_", "NightPanal", 2), ("SnowPanel", "Rainlevel_", "RainPanal", 3) })
        {
            for (var n = 1; n <= 10; n++)
            {
                Start();
                Press<LevelSelect>(list);
                Press<LevelSelect>(button + n);
                // After one frame the loading screen is shown but the bar is still off; it is
                // switched on by the following frame.
                Engine.Frame();
                var bar = Script<PlayLoadingBar>();
                Assert.False(bar.enabled);
                Assert.Equal(n, PlayerPrefs.GetInt("level"));
                Assert.False(Shown(mode) || Shown("LevelPanal"));
                Assert.True(Shown("loadingscreenbg") && Shown("progbar") && Shown("sliderText"));
                Engine.Frame();
                Assert.True(bar.enabled);
                Assert.Equal(stage, bar.stageno);
                // 50 frames of 0.02 s each add 0.005 per frame to the bar, about a quarter full.
                Engine.Play(1);
                var percent = Script<LevelSelect>().progbar.value.ToString("0%");
                // The text is compared with the value read before this frame, formatted as a whole
                // percent.
                Engine.Frame();
                Assert.Equal(percent, Script<LevelSelect>().sliderText.text);
                // 200 more frames push the bar past 1; Slider clamps it there, and scene stageno +
                // 1 loads, for example scene 3 for stage 2.
                Engine.Play(Scenes.LoadingTime);
                Assert.Equal(stage + 1, Application.loadedLevel);
            }
        }
    }

    [Fact]
    public void LevelLoadingShowsEachAdOnceAndReturnsToItsMode()
    {
        Start();
        // Scene 3 is a level scene, so its loading screen is built in place of the menu.
        Engine.Load(3);
        Engine.Play(0.1f);
        Assert.Equal(0, Lines("[ad]"));
        Engine.Play(1);
        Assert.Equal(1, Lines("[ad] AdMob native"));
        Assert.Equal(1, Lines("[ad]"));
        Engine.Play(1);
        Assert.Equal(2, Lines("[ad]"));
        // Expected after 2.1 seconds of frames into the 4-second load.
        Assert.Equal("52%", Script<NextLoadingBar>().percent.text);
        Engine.Play(Scenes.LoadingTime);
        Assert.Equal(2, Lines("[ad]"));
        // A finished level loading screen returns to scene 0, where the night list is expected to
        // be open.
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Shown("NightPanal"));
    }
}
