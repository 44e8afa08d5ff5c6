/*
 * Tests the main menu, where HowToPlay loads scene 11 and PlayNow loads scene 1. The background
 * music object survives into the game scene, and it exists and starts exactly once even after the
 * menu is visited twice. The sound button stores a muted flag and mirrors it in the listener
 * volume and the sprite. The tutorial moves through its animators and returns to scene 0 three
 * seconds after steering.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void Menu_starts_the_music_once_and_keeps_it_to_the_game()
    {
        Run("press UIManager MoreGame", "press UIManager Website");
        // The links are only printed as url lines, which the Output property collects.
        Assert.Contains("url: https://play.google.com/store/apps/developer", Output);
        Run("press UIManager HowToPlay");
        Assert.Equal(11, Application.loadedLevel);
        Run("press HowToPlay MainMenu", "press UIManager PlayNow");
        Assert.Equal(1, Application.loadedLevel);
        Run("press UIManager Back", "press UIManager PlayNow");
        ToGame();
        Assert.Equal(3, Application.loadedLevel);
        Assert.True(Active("bgSound"));
        Assert.Single(Engine.Objects.FindAll(g => g.name == "bgSound"));
        // Splitting on one occurrence gives two parts, so the music was started once.
        Assert.Equal(2, Output.Split("sound: bgSound").Length);
        NoException();
    }

    [Fact]
    public void Sound_button_flips_sound_off_and_on()
    {
        Assert.Equal("volume1", Image("Volume").sprite.name);
        Run("press Volume ChangeKeyVoulume");
        // A pref of 1 means muted, the opposite of the listener volume.
        Assert.Equal(1, PlayerPrefs.GetInt("Volume"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("volume0", Image("Volume").sprite.name);
        Run("press Volume ChangeKeyVoulume");
        Assert.Equal(0, PlayerPrefs.GetInt("Volume"));
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("volume1", Image("Volume").sprite.name);
    }

    [Fact]
    public void Tutorial_steps_through_and_returns_to_the_menu_3_s_after_steering()
    {
        Run("press UIManager HowToPlay");
        Assert.Equal("Click throttle to continue", Text("t_Instruction"));
        Assert.True(Active("animator0"));
        Assert.False(Active("animator1"));
        // Throttle, brake and gear each advance the step, which leaves animator3 showing.
        Run("press HowToPlay Throttle", "press HowToPlay Brake", "press HowToPlay Gear");
        Assert.Equal("Click steering to continue", Text("t_Instruction"));
        Assert.True(Active("animator3"));
        Run("press HowToPlay Steering", "wait 2.9");
        Assert.Equal("Back to main menu after 3 second", Text("t_Instruction"));
        // At 2.9 s the 3 s countdown has not yet ended, so the scene is still 11.
        Assert.Equal(11, Application.loadedLevel);
        Run("wait 0.2");
        // At 3.1 s in all, the countdown has passed and the menu, scene 0, is loaded.
        Assert.Equal(0, Application.loadedLevel);
    }
}
