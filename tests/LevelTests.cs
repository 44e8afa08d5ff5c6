/*
 * Tests the level picker, which is scene 2 and is reached through the car screen. Each test starts
 * as a new user, so only level 1 is open. The picker shows one big label and two neighbour labels,
 * and it wraps around at both ends. Pressing Play on an open level stores it in currentLevel and
 * loads scene 3. Pressing Play on a locked level shows a dialog instead. Progress is kept in the
 * Level pref, and a win raises it only when the level won is the highest one open.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    public LevelTests()
    {
        // Goes from the menu through the car screen, so every test begins in the picker on LEVEL
        // 1.
        Run("press UIManager PlayNow", "press UISelectCar btnPlay");
    }

    /// <summary>The lock overlay (first child) of a level button.</summary>
    private static bool Locked(int n)
    {
        // Obj also finds inactive objects, so this works whether the button is shown or not.
        return Obj("Level" + n).transform.GetChild(0).gameObject.activeSelf;
    }

    [Fact]
    public void Level_picker_plays_only_an_open_level()
    {
        Assert.Equal("LEVEL 1", Text("textLevelBig"));
        // The small labels hold the neighbours and use no space, so from level 1 the previous one
        // wraps to 10.
        Assert.Equal("LEVEL10", Text("textLevelSmall1"));
        Assert.Equal("LEVEL2", Text("textLevelSmall2"));
        // A clock marks a locked level, so it is absent for open level 1 and shown beside it for
        // level 2.
        Assert.False(Active("clockBig"));
        Assert.True(Active("ClockSmall2"));
        Run("press UISelectLevel btnNext", "press UISelectLevel btnPlay");
        Assert.Equal("LEVEL 2", Text("textLevelBig"));
        Assert.True(Active("clockBig"));
        Assert.True(Active("DialogInformation"));
        // Level 2 is locked, so Play only opens the dialog and the scene stays 2.
        Assert.Equal(2, Application.loadedLevel);
        Run("press UISelectLevel btnOK", "press UISelectLevel btnPrivious", "press UISelectLevel btnPlay");
        Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
        Assert.Equal(3, Application.loadedLevel);
        // Level objects count from zero, so currentLevel 1 shows Level0.
        Assert.True(Active("Level0"));
        NoException();
    }

    [Fact]
    public void Level_picker_wraps_both_ways()
    {
        Run("press UISelectLevel btnPrivious");
        Assert.Equal("LEVEL 10", Text("textLevelBig"));
        Assert.Equal("LEVEL9", Text("textLevelSmall1"));
        Assert.Equal("LEVEL1", Text("textLevelSmall2"));
        // Stepping alone already writes currentLevel, even before anything is played.
        Assert.Equal(10, PlayerPrefs.GetInt("currentLevel"));
        Run("press UISelectLevel btnNext");
        Assert.Equal("LEVEL 1", Text("textLevelBig"));
        Run("press UISelectLevel btnBack");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Level_buttons_follow_progress_and_play_an_open_level()
    {
        Assert.False(Locked(1));
        Assert.True(Locked(2));
        Run("press Level2 btnClick");
        Assert.Equal(2, Application.loadedLevel);
        PlayerPrefs.SetInt("Level", 3);
        // Re-entering the picker makes the buttons read the raised progress.
        Run("press UISelectLevel btnBack", "press UISelectCar btnPlay");
        Assert.False(Locked(3));
        Assert.True(Locked(4));
        Run("press Level3 btnClick");
        Assert.Equal(3, PlayerPrefs.GetInt("currentLevel"));
        Assert.Equal(3, Application.loadedLevel);
        Assert.True(Active("Level2"));
    }

    [Fact]
    public void Winning_the_highest_level_opens_the_next_and_a_replay_does_not()
    {
        Run("press UISelectLevel btnPlay");
        StartMission();
        Rescue();
        Run("press UIManager btnOK", "press UISelectCar btnPlay");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Run("press UISelectLevel btnNext");
        Assert.False(Active("clockBig"));
        Assert.False(Locked(2));
        Run("press Level1 btnClick");
        StartMission();
        Rescue();
        Run("press UIManager btnOK");
        // A replay of level 1 leaves Level at 2, and Money reads 1500 after both wins.
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal(1500, PlayerPrefs.GetInt("Money"));
        NoException();
    }
}
