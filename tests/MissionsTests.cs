/*
 * Tests the Missions scene script. Mission sets MadLevel.arguments to the mission name and the
 * level name to "Test " plus that name. Completion is therefore checked under that name through
 * MadLevelProfile. Targets, power and score are driven through UpdateTarget, UpdatePower,
 * UpdateScr and Host time. Outcomes are read from canvases, cameras and active object indices.
 */
using MadLevelManager;
using UnityEngine;
using Xunit;

public class MissionsTests : SceneTest
{
    [Fact]
    public void N1_EachMissionSetsItsTimerMovesTheRhinoAndBringsInItsSoldiersOrEnemies()
    {
        Missions mission = Mission("M5");
        // M5 starts its timer at 200 and puts the rhino on arowLoc[3].
        Assert.Equal("200", mission.timetext.text);
        Assert.Equal(mission.arowLoc[3].transform.position, mission.rhino.position);
        Assert.Equal(new[] { 1, 6, 9 }, Active(mission.soliders));
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, Active(mission.enemy));

        // Opening M11 in the same test replaces the scene; its timer reads 300 and it has no
        // soldiers.
        mission = Mission("M11");
        Assert.Equal("300", mission.timetext.text);
        Assert.Empty(Active(mission.soliders));
        Assert.Equal(11, Active(mission.enemy).Length);
    }

    [Fact]
    public void N2_AtTimeOutWithThreeTargetsClearedTheWinScreenShowsAndTheLevelIsCompleted()
    {
        Missions mission = Mission("M1");
        // Adds 40 points and three cleared targets before time runs out.
        mission.UpdateScr(40);
        mission.UpdateTarget(3);
        // With the opening frame included, 60.1 s pass without the win canvas and 61.6 s pass with
        // it.
        Host.Pass(60f, 0.5f);
        Assert.False(mission.Canvases[0].enabled);
        Host.Pass(1.5f, 0.5f);
        Assert.True(mission.Canvases[0].enabled);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(MadLevelProfile.IsCompleted("Test M1"));
        // The earned 40 is saved into the total at the win.
        Assert.Equal(40, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void N2_TimeOutWithTwentyTwoTargetsLeftLosesAndM10EndsOnItsCompletionScreenOnlyWhenWon()
    {
        Missions mission = Mission("M2");
        // Two targets are short of a win, so time-out brings the lose canvas.
        mission.UpdateTarget(2);
        Host.Pass(103.5f, 0.5f);
        Assert.True(mission.Canvases[1].enabled);
        Assert.False(mission.Canvases[0].enabled);
        Assert.False(MadLevelProfile.IsCompleted("Test M2"));

        // Host.Reset clears the engine between cases, as the constructor does before each test.
        Host.Reset();
        mission = Mission("M10");
        Host.Pass(204.5f, 0.5f);
        Assert.True(mission.Canvases[1].enabled);
        Assert.False(mission.Canvases[2].enabled);
        Assert.False(MadLevelProfile.IsCompleted("Test M10"));

        Host.Reset();
        PlayerPrefs.SetInt("TotalScore", 70);
        mission = Mission("M10");
        // With three targets, M10 wins on Canvases[2] instead of Canvases[0] and keeps the saved
        // total of 70.
        mission.UpdateTarget(3);
        Host.Pass(204.5f, 0.5f);
        Assert.True(mission.Canvases[2].enabled);
        Assert.False(mission.Canvases[0].enabled);
        Assert.True(MadLevelProfile.IsCompleted("Test M10"));
        Assert.Equal(70, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void N3_EachClearedTargetPlaysTheJumpCutsceneHidesDoneTextsAndAt21TheHintShows()
    {
        Missions mission = Mission("M1");
        // shown[i] lists the targettext indices still active after i + 1 clears; each clear hides
        // one more from the front.
        int[][] shown = { new[] { 1, 2 }, new[] { 2 }, new int[0] };
        for (int i = 0; i < 3; i++)
        {
            mission.UpdateTarget(1);
            Host.Frame(Step);
            Assert.True(mission.cam2.enabled);
            Assert.False(mission.cam.enabled);
            Assert.True(mission.german.GetComponent<Animation>().IsPlaying("Jump Low"));
            Assert.Equal(shown[i], Active(mission.targettext));
            Assert.Equal(i == 2, mission.Canvases[7].enabled);
            // After 4.1 s the main camera and joysticks are back for the next clear.
            Host.Pass(4.1f, Step);
            Assert.True(mission.cam.enabled);
            Assert.True(mission.joysticks.activeSelf);
        }
    }

    [Fact]
    public void N4_PowerShowsItsBandsIconAndWarningsAndAtZeroTheLevelIsLostWithARagdoll()
    {
        Missions mission = Mission("M1");
        // Amounts taken add up to 15, 45, 66, 86 and 101. setpower shows icons 1, 4, 6, 8 and 9
        // for them, and Canvases[9] warns only at 66 and 86.
        int[] taken = { 15, 30, 21, 20, 15 };
        int[] icon = { 1, 4, 6, 8, 9 };
        for (int i = 0; i < 5; i++)
        {
            Host.Pass(3f, Step);
            mission.UpdatePower(taken[i]);
            Assert.Equal(new[] { icon[i] }, Active(mission.setpower));
            Assert.Equal(i == 2 || i == 3, mission.Canvases[9].enabled);
        }
        // A levelDecsion of 0 marks the loss.
        Assert.Equal(0, mission.levelDecsion);
        Host.Frame(Step);
        // A ragdoll clone spawns at the camera while body22 hides and cam2 takes over; 3.5 s later
        // the lose canvas shows.
        GameObject body = GameObject.Find("ragdoll(Clone)");
        Assert.Equal(mission.cam.transform.position, body.transform.position);
        Assert.False(mission.body22.activeSelf);
        Assert.True(mission.cam2.enabled);
        Host.Pass(3.5f, Step);
        Assert.True(mission.Canvases[1].enabled);

        Host.Reset();
        mission = Mission("M1");
        // A ragdoll made directly survives 2.9 s and is gone by 3.3 s.
        GameObject dropped = (GameObject)Object.Instantiate(mission.ragdoll, mission.cam.transform.position, mission.cam.transform.rotation);
        Host.Pass(2.9f, Step);
        Assert.True(dropped);
        Host.Pass(0.4f, Step);
        Assert.False(dropped);
    }

    [Fact]
    public void N4_PowerIsLostAtOneNotAtTwo()
    {
        Missions mission = Mission("M1");
        // 99 taken leaves the level undecided at -1 with icon 8; taking 1 more loses it with icon
        // 9.
        mission.UpdatePower(99);
        Assert.Equal(-1, mission.levelDecsion);
        Assert.True(mission.setpower[8].activeSelf);
        mission.UpdatePower(1);
        Assert.Equal(0, mission.levelDecsion);
        Assert.True(mission.setpower[9].activeSelf);
    }

    [Fact]
    public void N5_UpdateScrAddsToTheRunningTotalAndFlashesTheScoreCanvas()
    {
        PlayerPrefs.SetInt("TotalScore", 30);
        Missions mission = Mission("M1");
        // 30 saved plus 50 shows 80, and Canvases[6] flashes and is hidden within 3 s.
        mission.UpdateScr(50);
        Host.Frame(Step);
        Assert.Equal("80", mission.scoretext.text);
        Assert.True(mission.Canvases[6].enabled);
        Host.Pass(3f, Step);
        Assert.False(mission.Canvases[6].enabled);
    }

    [Fact]
    public void N6_EscapeShowsThePauseCanvasAndStopsTime()
    {
        Missions mission = Mission("M1");
        Host.Hold("Escape");
        Host.Frame(Step);
        Assert.True(mission.Canvases[4].enabled);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void N7_ReachingTheGateRemovesItDropsTheWallsAndFirstEnemiesAndBringsInTheSixSoldiers()
    {
        Missions mission = Mission("M1");
        GameObject gate = GameObject.Find("Gate");
        // The gate contact must hide the gate, all walls and all enemies, and turn on the first
        // six enemy3 entries.
        Host.Contact(mission.gameObject, gate, "OnTriggerEnter");
        Assert.False(gate.activeSelf);
        Assert.Empty(Active(mission.walls));
        Assert.Empty(Active(mission.enemy));
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, Active(mission.enemy3));
    }
}
