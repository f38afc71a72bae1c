/*
 * Checks the main menu script. Each test opens the Menu scene and calls one of mainmenu's button
 * handlers directly. It then reads back the window canvases, button visibility, PlayerPrefs, time
 * scale, audio volume, the scene Host loaded and the link Host opened.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Asserts that the exit, rate and more buttons share the play button's active state, then
    /// returns that state, so one flag stands for all four.
    /// </summary>
    static bool ButtonsShown(mainmenu menu)
    {
        Assert.Equal(menu.playbtn.activeSelf, menu.exitbtn.activeSelf);
        Assert.Equal(menu.playbtn.activeSelf, menu.ratebtn.activeSelf);
        Assert.Equal(menu.playbtn.activeSelf, menu.morebtn.activeSelf);
        return menu.playbtn.activeSelf;
    }

    [Fact]
    public void M1_OpeningHidesTheWindowsShowsTheButtonsAndSavesScoreAndAds()
    {
        // Score and a stopped time scale are set beforehand so the opening can be seen resetting
        // them to 0 and 1.
        PlayerPrefs.SetInt("Score", 7);
        Time.timeScale = 0f;
        mainmenu menu = Open<mainmenu>("Menu");
        Assert.False(menu.exitwind.enabled);
        Assert.False(menu.ratewind.enabled);
        Assert.True(ButtonsShown(menu));
        Assert.Equal(0, PlayerPrefs.GetInt("Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("ads"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void M2_PlayAsksForAnAdPlaysTheClickAndLoadsInAppurchase()
    {
        mainmenu menu = Open<mainmenu>("Menu");
        SampleAd ads = (SampleAd)Object.FindObjectOfType(typeof(SampleAd));
        menu.play();
        // The scene load is checked only after one more frame.
        Host.Frame(Step);
        // requests counts ad requests, and play must make exactly one.
        Assert.Equal(1, ads.requests);
        Assert.Equal("touch", Last(menu.GetComponent<AudioSource>()));
        Assert.Equal("InAppurchase", Host.scene);
    }

    [Fact]
    public void M3_ExitShowsTheDialogNoHidesItAndYesStopsTimeAndQuits()
    {
        mainmenu menu = Open<mainmenu>("Menu");
        menu.exit();
        Assert.True(menu.exitwind.enabled);
        Assert.False(ButtonsShown(menu));
        menu.Nopressed();
        Assert.False(menu.exitwind.enabled);
        Assert.True(ButtonsShown(menu));
        // yespressed stops time and also makes Host record a quit.
        menu.yespressed();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Host.quit);
    }

    [Fact]
    public void M4_RateOrHeldEscapeShowsTheRateWindowLaterSwapsItAndTheLinksOpenTheirPages()
    {
        mainmenu menu = Open<mainmenu>("Menu");
        menu.ratewind1();
        Assert.True(menu.ratewind.enabled);
        Assert.False(ButtonsShown(menu));

        menu = Open<mainmenu>("Menu");
        // Held Escape opens the same rate window as the button; later then hides it and shows the
        // exit window.
        Host.Hold("Escape");
        Host.Frame(Step);
        Assert.True(menu.ratewind.enabled);
        Assert.False(ButtonsShown(menu));
        menu.later();
        Assert.False(menu.ratewind.enabled);
        Assert.True(menu.exitwind.enabled);

        menu.rateUrl();
        Assert.StartsWith("https://play.google.com/", Host.url);
        // Clearing url makes the next check depend on moregames itself, since both expected links
        // share a prefix.
        Host.url = null;
        menu.moregames();
        Assert.StartsWith("https://play.google.com/", Host.url);
        menu.fbLink();
        Assert.StartsWith("https://www.facebook.com/", Host.url);
    }

    [Fact]
    public void M5_SettingsHideTheButtonsAndTiltOrSteerIsSavedAndBringsThemBack()
    {
        mainmenu menu = Open<mainmenu>("Menu");
        menu.settingWindow();
        Assert.False(ButtonsShown(menu));
        // Choosing either steering option saves it and brings the buttons back.
        menu.optTilt();
        Assert.Equal("Tilt", PlayerPrefs.GetString("optSteering"));
        Assert.True(ButtonsShown(menu));
        menu.settingWindow();
        menu.optSteer();
        Assert.Equal("Steer", PlayerPrefs.GetString("optSteering"));
        Assert.True(ButtonsShown(menu));
    }

    [Fact]
    public void M6_SoundMutesWithTheOffImageAndUnmutesWithTheOnImage()
    {
        mainmenu menu = Open<mainmenu>("Menu");
        menu.triggerAudio();
        Assert.Equal(0f, AudioListener.volume);
        // The sprite follows the volume: off at 0, on at 1.
        Assert.Equal("off", menu.volumeBtn.GetComponent<Image>().sprite.name);
        menu.triggerAudio();
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("on", menu.volumeBtn.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void M7_ResetSavesScoreZeroAndMissionOneAndBackLoadsTheMenu()
    {
        PlayerPrefs.SetInt("TotalScore", 500);
        PlayerPrefs.SetString("Missionrs", "M5");
        mainmenu menu = Open<mainmenu>("Menu");
        // Reset overwrites the saved 500 and M5 with 0 and M1.
        menu.Reset();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("M1", PlayerPrefs.GetString("Missionrs"));
        menu.back();
        Host.Frame(Step);
        Assert.Equal("Menu", Host.scene);
        // back reloads Menu, so a new mainmenu replaces this one.
        Assert.NotSame(menu, Object.FindObjectOfType(typeof(mainmenu)));
        Assert.NotNull(Object.FindObjectOfType(typeof(mainmenu)));
    }
}
