/*
 * Drives the menu example through text commands and checks its printed output against saved prefs.
 * Each test seeds PlayerPrefs from a temporary file, restarts the engine and builds a fresh
 * MenuExample, then reads what each command prints. Console output is swapped for a buffer around
 * every call, so messages printed by the Play Games stub are also captured and asserted on.
 * Restart reuses the same prefs file, so anything the example saved carries into the next start.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts the screens as the example does, on a prefs file made for it, and reads what the
/// example prints.
/// </summary>
public class MenuTests
{
    MenuExample menu;
    string prefsFile;

    /// <summary>
    /// Spaces in the argument become line breaks, so "A=1 B=2" gives two key=value lines, and ""
    /// gives an empty file with no keys. A value can therefore not contain a space.
    /// </summary>
    string Start(string prefs)
    {
        prefsFile = Path.GetTempFileName();
        File.WriteAllText(prefsFile, prefs.Replace(' ', '\n'));
        return Restart();
    }

    /// <summary>
    /// Engine.Clear comes first, so behaviours of the previous example get OnDisable and stop
    /// receiving Update before the new scene is built. Reloading PlayerPrefs from the same file
    /// picks up whatever the last Save wrote there.
    /// </summary>
    string Restart()
    {
        Engine.Clear();
        PlayerPrefs.Load(prefsFile);
        menu = new MenuExample();
        return Capture(() =>
        {
            // The first frame and the level listing are captured together, so the string that
            // Start or Restart returns holds the start-up state that tests assert on.
            menu.Frame();
            menu.PrintLevels();
        });
    }

    string Run(string command)
    {
        return Capture(() => menu.Run(command));
    }

    /// <summary>
    /// The finally block puts the old writer back even when the action throws, so a failing command
    /// cannot leave later output going into a dead buffer.
    /// </summary>
    static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// With no saved scores only level 0 is playable. A score on level 0 opens level 1 but not
    /// level 2.
    /// </summary>
    [Fact]
    public void LevelListOpensLevelZeroAndEachLevelAfterAScoredOne()
    {
        string start = Start("");
        Assert.Contains("play shown, resume hidden, unreal locked, difficulty normal", start);
        Assert.Contains("card 1: locked", start);
        Assert.Contains("play hidden", Run("level 1"));

        Start("LevelScore_0=10");
        Assert.Contains("play shown", Run("level 1"));
        Assert.Contains("play hidden", Run("level 2"));
    }

    [Fact]
    public void ResumeIsShownOnlyForTheAutosavedLevelAndDifficulty()
    {
        // In this example, "hard" saves Difficult as 0, so resume needs both level 1 centred and
        // hard chosen. Level 0 stays hidden even on hard.
        Start("LevelScore_0=10 AutoSaveIdLevel=1 AutoSaveStageDifficult=0");
        Assert.Contains("resume hidden", Run("level 1"));
        Run("hard");
        Assert.Contains("resume shown", Run("level 1"));
        Assert.Contains("resume hidden", Run("level 0"));
    }

    [Fact]
    public void LevelCardsNearTheCentreShowSavedProgress()
    {
        // Card numbers count from 1 and lives print as end/start, here 3/5. Level 2 has no score,
        // so card 2 reads "no score".
        Start("LevelScore_0=1200 LevelScore_1=800 StartLiveLevel_0=5 EndLiveLevel_0=3 IsBronzeLevel_0=1 IsGoldLevel_0=1");
        string shown = Run("level 1");
        Assert.Contains("card 0: number 1, open, score 1200, lives 3/5, medals bronze gold, sprites bg sObj shadow", shown);
        Assert.Contains("card 1: number 2, open, score 800, no lives, medals none", shown);
        Assert.Contains("card 2: number 3, open, no score", shown);
        // With level 3 centred, card 0 is too far away to be printed. Card 3 is locked because
        // level 2 has no saved score.
        shown = Run("level 3");
        Assert.Contains("card 3: locked", shown);
        Assert.DoesNotContain("card 0", shown);
    }

    [Fact]
    public void DifficultyIsSavedAndReadAtTheNextStart()
    {
        // A stored Difficult of 2 reads as easy. Choosing hard saves 0, and Restart reads that
        // value back.
        Assert.Contains("difficulty easy", Start("Difficult=2"));
        Assert.Contains("difficulty hard, saved 0", Run("hard"));
        Assert.Contains("difficulty hard", Restart());
    }

    [Fact]
    public void UnrealStaysOnlyWhereTheCentredLevelUnlockedIt()
    {
        // Unreal is unlocked only for level 1. Moving to level 0 falls back to hard and leaves the
        // stored difficulty at 0.
        Start("LevelScore_0=10 UnlockLevelUnreal_1=1");
        Run("unreal");
        Assert.Contains("unreal chosen, difficulty unreal", Run("level 1"));
        Assert.Contains("unreal locked, difficulty hard", Run("level 0"));
        Assert.Equal(0, PlayerPrefs.GetInt(PrefManager.Difficult));
    }

    [Fact]
    public void NavigationSwitchesOnlyFromAShownButtonWhileNoFadeRuns()
    {
        // Play from a fresh start loads the Magazine scene and records the advice flag. A second
        // command straight after it does nothing.
        Start("");
        Assert.Contains("scene Magazine", Run("play"));
        Assert.Equal(1, PlayerPrefs.GetInt(PrefManager.AdviceChoosePlay));
        Assert.Contains("nothing happened", Run("back"));

        Start("");
        // Level 1 is locked here, so play and resume are hidden and ignored, while escape still
        // returns to the main menu.
        Run("level 1");
        Assert.Contains("nothing happened", Run("play"));
        Assert.Contains("nothing happened", Run("resume"));
        Assert.Contains("scene MainMenu", Run("escape"));
    }

    [Fact]
    public void PlayGamesSignsInAtStartThenUnlocksAndPostsScores()
    {
        // The Play Games stub is a single static instance that Engine.Clear does not reset. Its
        // unlock prints on every call, even for an id already kept, so DoesNotContain checks show
        // that no unlock call was made.
        Start("TotalEnemies=2500 LevelScore_0=900");
        Run("hard");
        string finished = Run("finish 3 3 0");
        Assert.Contains("unlocked ACHIEVEMENT_ID_CENTRIFUGE", finished);
        Assert.Contains("unlocked ACHIEVEMENT_ID_OWN", finished);
        Assert.Contains("unlocked ACHIEVEMENT_ID_MAN_MACHINE", finished);
        Assert.DoesNotContain("HECATOMB", finished);
        Assert.Contains("posted 900 to LEADERBOARD_ID_ANALYTICAL_CHEMISTRY", finished);
        Assert.Contains("ACHIEVEMENT_ID_MAN_MACHINE", Run("achievements"));
        Assert.Contains("LEADERBOARD_ID_ANALYTICAL_CHEMISTRY: 900", Run("leaderboards"));
        Assert.Contains("unlocked ACHIEVEMENT_ID_GRAVITATION", Run("tower 2"));
        Assert.DoesNotContain("unlocked", Run("tower 7"));
        Assert.Contains("unlocked ACHIEVEMENT_ID_ATOM", Run("atom"));
    }

    [Fact]
    public void NoLifeLostCountsOnlyOnHardWhenBonusLivesMakeUpTheDifference()
    {
        Start("LevelScore_5=10");
        Run("level 6");
        // The same finish gives MOLECULE on hard but not on the default difficulty, and on hard a
        // finish with numbers 3 2 0 gives none.
        Assert.DoesNotContain("MOLECULE", Run("finish 3 4 1"));
        Run("hard");
        Assert.Contains("unlocked ACHIEVEMENT_ID_MOLECULE", Run("finish 3 4 1"));
        Assert.DoesNotContain("MOLECULE", Run("finish 3 2 0"));
    }

    [Fact]
    public void UnrealAndLastLevelAchievementsAndOneKillAchievementACall()
    {
        // With 10000 enemies only CYBORG is unlocked, not TERMINATOR. With 150, only FIRST_HUNDRED
        // is. So at most one kill achievement comes from a single finish.
        Start("LevelScore_10=10 UnlockLevelUnreal_11=1 TotalEnemies=10000");
        Run("level 11");
        Run("unreal");
        string finished = Run("finish 3 3 0");
        Assert.Contains("unlocked ACHIEVEMENT_ID_THE_HARDEST", finished);
        Assert.Contains("unlocked ACHIEVEMENT_ID_TIME_MACHINE", finished);
        Assert.Contains("unlocked ACHIEVEMENT_ID_CYBORG", finished);
        Assert.DoesNotContain("TERMINATOR", finished);
        Assert.DoesNotContain("CENTRIFUGE", finished);

        Start("TotalEnemies=150");
        finished = Run("finish 3 3 0");
        Assert.Contains("unlocked ACHIEVEMENT_ID_FIRST_HUNDRED", finished);
        Assert.DoesNotContain("CYBORG", finished);
    }

    [Fact]
    public void InfoPanelShowsTheTypesValuesFromParametersAndSavedBonuses()
    {
        Start("TowerDamageBonus_0=10");
        string shown = Run("item 2 0 0 0 0 20");
        Assert.Contains("description: Raises a tower's damage and attack speed.", shown);
        Assert.Contains("Damage: 11 +1", shown);
        Assert.Contains("Attack speed: 1 +0", shown);

        Assert.Contains("Units: 2 +1", Run("item 6 0 0 0 0 0"));
        // Once BuyTreeElement_0_0 is set, the units line shows 0 instead of +1.
        Start("BuyTreeElement_0_0=1");
        Assert.Contains("Units: 2 0", Run("item 6 0 0 0 0 0"));
    }

    [Fact]
    public void SkillsUseTheHighestContiguousBoughtLevelWithItsExtraUnits()
    {
        // Plane levels 0 and 2 are bought but level 1 is not, so only level 0 counts. Rocket
        // levels 0 and 1 are contiguous, so level 1 counts.
        Start("PlaneBonus_0_0=1 PlaneBonus_0_2=1 RocketBonus_0_0=1 RocketBonus_0_1=2");
        string planes = Run("item 3 0 0 0 0 0");
        Assert.Contains("Damage: 60", planes);
        Assert.Contains("Radius: 1.5", planes);
        Assert.Contains("Damage: 240", Run("item 7 0 0 0 0 0"));
        Assert.Contains("Damage: 240 +0", Run("item 8 0 0 0 0 0"));
    }

    [Fact]
    public void DifferencesAreCutToTwoDecimalsWithTheirSign()
    {
        Start("");
        // The same 23 moved from the item argument to the saved attack speed bonus flips the
        // difference from +0.27 to -0.27.
        Assert.Contains(" +0.27", Run("item 2 1 0 0 23 0"));
        Start("TowerAttackSpeedBonus_1=23");
        Assert.Contains(" -0.27", Run("item 2 1 0 0 0 0"));
    }

    [Fact]
    public void XpHintShowsWhileExperienceIsBelowThePriceAndIsRestoredWhenHidden()
    {
        // With 150 experience, a price of 200 shows the hint. A price of 150 hides it, since equal
        // is not below.
        Start("Expirience=150");
        Assert.Contains("need XP shown 200, text tinted, animator on", Run("item 4 0 0 200 0 0"));
        Assert.Contains("need XP hidden, text normal, animator off", Run("item 4 0 0 150 0 0"));
    }

    [Fact]
    public void ClosingThePanelReturnsAWaitingBuyButtonToIdle()
    {
        Start("");
        Run("item 2 0 0 0 0 0");
        // The waiting state is set up by hand, with confirm shown and buy hidden, so close must
        // bring buyObject back.
        menu.element.buyButton.confirmObject.SetActive(true);
        menu.element.buyButton.buyObject.SetActive(false);
        Assert.Contains("buy buttons: element idle, ability idle", Run("close"));
        Assert.True(menu.element.buyButton.buyObject.activeSelf);
    }

    [Fact]
    public void BonusShopStaysShutWhileAWinLoseOrPauseMenuShows()
    {
        Start("");
        Assert.Contains("tab shown: 1", Run("tab 1"));
        foreach (string menuName in new[] { "win", "lose", "pause" })
        {
            // While a win, lose or pause menu shows, bonustab is ignored but a plain tab still
            // switches. The shop opens only after every menu is off again.
            Run("menu " + menuName + " on");
            Assert.Contains("tab shown: 1", Run("bonustab 2"));
            Assert.Contains("tab shown: 0", Run("tab 0"));
            Run("tab 1");
            Run("menu " + menuName + " off");
        }
        Assert.Contains("tab shown: 2", Run("bonustab 2"));
    }

    [Fact]
    public void RewardIconFillsOnceEvery61Frames()
    {
        Start("TimeRewards=1800");
        // The fill stays at 1 through 59 frames after the reward command and changes on the next
        // frame.
        Run("reward");
        Assert.Contains("fill 1, panel hidden", Run("frames 59"));
        Assert.Contains("reward icon shown, fill 0.5, panel hidden", Run("frames 1"));
    }

    [Fact]
    public void RewardPanelOpensOnceForAnUnrecordedReward()
    {
        Start("TimeRewards=7300 NumRewards=1");
        Run("reward");
        Assert.Contains("fill 0.032, panel shown", Run("frames 60"));
        // Hiding the panel by hand and running 61 more frames keeps it hidden. With NumRewards=2
        // it never opens.
        menu.rewardPanel.gameObject.SetActive(false);
        Assert.Contains("panel hidden", Run("frames 61"));

        Start("TimeRewards=7300 NumRewards=2");
        Run("reward");
        Assert.Contains("panel hidden", Run("frames 60"));
    }

    [Fact]
    public void FrameRateIsRaisedByAScrollAndDropsWhenIdle()
    {
        Start("");
        // Idle frames settle at 30 fps, and a level scroll raises it to 60. It still reads 60
        // after 30 frames and drops back after 10 more.
        Assert.Contains("fps 30", Run("frames 60"));
        Assert.Contains("fps 60", Run("level 1"));
        Assert.Contains("fps 60", Run("frames 30"));
        Assert.Contains("fps 30", Run("frames 10"));
    }
}
