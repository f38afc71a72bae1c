/*
 * Exercises the Level scene's LevelManager. Each test opens the scene, then feeds it trigger
 * contacts, held buttons and elapsed time through Host. It then checks saved PlayerPrefs, the
 * static LevelManager counters, canvas and camera flags, and which indexed objects are active.
 * Mission progress travels through the saved "Missionrs" string, which an opening reads and a win
 * advances, so a later Open in the same test sees the next mission. Timed checks bracket each
 * threshold with one pass just before it and one just after, so a shifted timer fails one side.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// Reads whether the Renderer on a checkpoint's child named Marker is enabled; a missing
    /// checkpoint or child makes this throw.
    /// </summary>
    static bool Marker(string checkPoint)
    {
        return GameObject.Find(checkPoint).transform.Find("Marker").GetComponent<Renderer>().enabled;
    }

    [Fact]
    public void L1_TheSavedMissionTurnsOnOnlyItsOwnObjectsAndTheIntroShows()
    {
        LevelManager level = Open<LevelManager>("Level");
        // Nothing is saved after the constructor's reset, yet the opening is expected to leave
        // "M1" saved.
        Assert.Equal("M1", PlayerPrefs.GetString("Missionrs"));
        // Active returns the indices of active entries, so these arrays list exactly what M1 turns
        // on; any extra or missing index fails the equality.
        Assert.Equal(new[] { 7, 8, 9, 10, 11, 18, 19 }, Active(level.WildAnimal));
        Assert.Equal(new[] { 7, 8, 9, 10, 11 }, Active(level.gameplayobj));
        Assert.Equal(new[] { 0, 15 }, Enabled(level.targettext));
        Assert.Equal(new[] { 0 }, Active(level.Images));
        Assert.True(level.Canvases[4].enabled);
        // Three seconds in, Cam1 is expected to have taken over from Cam2.
        Host.Pass(3f, Step);
        Assert.True(level.Cam1.enabled);
        Assert.False(level.Cam2.enabled);

        // Saving M4 before reopening shows that the choice comes from PlayerPrefs, not from the
        // previous LevelManager.
        PlayerPrefs.SetString("Missionrs", "M4");
        level = Open<LevelManager>("Level");
        Assert.Equal(new[] { 1, 2, 12, 13, 14 }, Active(level.WildAnimal));
        Assert.Equal(new[] { 0, 1, 12, 13, 14 }, Active(level.gameplayobj));
        Assert.Equal(new[] { 4, 5, 18 }, Enabled(level.targettext));
        Assert.Equal(new[] { 3 }, Active(level.Images));
    }

    [Fact]
    public void L2_CatchingTheMissionsNeedWinsSavesAndTheNextOpeningStartsTheNextMission()
    {
        // Starting total of 250; the win below must leave TScore at 1250, which is 1000 above it.
        PlayerPrefs.SetInt("TotalScore", 250);
        LevelManager level = Open<LevelManager>("Level");
        // Two catches only move the count in targettext[0] to "2"; the win canvas stays hidden
        // until the third.
        Touch(level.gameObject, "Target14");
        Touch(level.gameObject, "Target14");
        Host.Frame(Step);
        Assert.Equal("2", level.targettext[0].text);
        Assert.False(level.Canvases[1].enabled);
        Touch(level.gameObject, "Target14");
        Assert.True(level.Canvases[1].enabled);
        Assert.Equal(0f, Time.timeScale);
        AudioSource audio = level.GetComponent<AudioSource>();
        Assert.True(audio.isPlaying);
        Assert.Equal("win", audio.clip.name);
        Assert.Equal(1250, PlayerPrefs.GetInt("TScore"));
        Assert.Equal("M2", PlayerPrefs.GetString("Missionrs"));

        // After 0.7 s the old LevelManager is destroyed and a new one is found that reads the
        // freshly saved M2.
        Host.Pass(0.7f, Step);
        // Assert.False works on a UnityEngine.Object through its boolean conversion, which is
        // false once the object is destroyed.
        Assert.False(level);
        level = (LevelManager)Object.FindObjectOfType(typeof(LevelManager));
        Assert.Equal("M2", level.curMissions);
        Assert.Equal(new[] { 1 }, Active(level.Images));
    }

    [Fact]
    public void L2_AMissionIsNotWonOneCatchShortOfItsNeed()
    {
        PlayerPrefs.SetString("Missionrs", "M3");
        LevelManager level = Open<LevelManager>("Level");
        // Five catches across three target names must not win M3, but a sixth on Target21 does, so
        // different targets count toward one need.
        foreach (string target in new[] { "Target14", "Target14", "Target14", "Target16", "Target17" })
        {
            Touch(level.gameObject, target);
        }
        Assert.False(level.Canvases[1].enabled);
        Touch(level.gameObject, "Target21");
        Assert.True(level.Canvases[1].enabled);
        Assert.Equal("M4", PlayerPrefs.GetString("Missionrs"));
    }

    [Fact]
    public void L2_WinningM5SavesM6WhichIsWonOnlyOnceASharkOnLayer20IsCaught()
    {
        PlayerPrefs.SetString("Missionrs", "M5");
        LevelManager level = Open<LevelManager>("Level");
        // Three different targets are enough to win M5.
        foreach (string target in new[] { "Target15", "Target23", "Target22" })
        {
            Touch(level.gameObject, target);
        }
        Assert.True(level.Canvases[1].enabled);
        Assert.Equal("M6", PlayerPrefs.GetString("Missionrs"));

        level = Open<LevelManager>("Level");
        // In M6 a Target14 catch does not win; a Target20 catch does.
        Touch(level.gameObject, "Target14");
        Assert.False(level.Canvases[1].enabled);
        Touch(level.gameObject, "Target20");
        Assert.True(level.Canvases[1].enabled);
        Assert.Equal("M7", PlayerPrefs.GetString("Missionrs"));
    }

    [Fact]
    public void L3_FuelLastsOneHundredFiftySecondsWarnsFromFifteenToTenAndFailsTheLevelWhenOut()
    {
        LevelManager level = Open<LevelManager>("Level");
        // After the opening frame of Step (0.1 s), the bar reads 149.9 of 150, so fuel drains one
        // unit per second from 150.
        Assert.Equal(149.9f / 150f, level.fuel.size, 3);
        // Counting that frame, 134.6 s have elapsed and 15.4 s of fuel remain, still above the
        // warning band.
        Host.Pass(134.5f, 0.5f);
        Assert.False(level.Canvases[5].enabled);
        // At 135.6 s elapsed, 14.4 s remain, which is inside the band, so Canvases[5] shows.
        Host.Pass(1f, 0.5f);
        Assert.True(level.Canvases[5].enabled);
        // At 140.1 s only 9.9 s remain, and the fuel warning is off again.
        Host.Pass(4.5f, 0.5f);
        Assert.False(level.Canvases[5].enabled);
        // At 150.1 s the fuel has just run out but the fail canvas is not up yet; by 153.6 s it is
        // up and time is stopped.
        Host.Pass(10f, 0.5f);
        Assert.False(level.Canvases[0].enabled);
        Host.Pass(3.5f, 0.5f);
        Assert.True(level.Canvases[0].enabled);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void L4_TheHealthBarFollowsHealthAndAtZeroThePlayerDiesAttacksNoMoreAndTheLevelFails()
    {
        LevelManager level = Open<LevelManager>("Level");
        // Holding Fire1 sets PlayerController.attack, which death must clear later.
        Host.Hold("Fire1");
        level.Updatehealthrs(-40);
        Host.Frame(Step);
        // Bar size is health over 100, so 100 - 40 = 60 gives 0.6.
        Assert.Equal(0.6f, level.bar.size, 3);
        Assert.True(PlayerController.attack);
        level.Updatehealthrs(-60);
        Host.Frame(Step);
        // Two frames let the death disable PlayerController and clear attack.
        Host.Frame(Step);
        Assert.False(level.GetComponent<PlayerController>().enabled);
        Assert.False(PlayerController.attack);
        Host.Pass(3.5f, Step);
        Assert.True(level.Canvases[0].enabled);
    }

    [Fact]
    public void L4_TheHealthWarningShowsAboveFifteenUpToTwentyOnlyOnceFuelIsTenSecondsOrLess()
    {
        LevelManager level = Open<LevelManager>("Level");
        // 18 health is in the warning range, but with fuel still high Canvases[5] must stay off.
        level.Updatehealthrs(-82);
        Host.Frame(Step);
        Assert.False(level.Canvases[5].enabled);
        level.Updatehealthrs(82);
        // Elapsed time is now 140.6 s, leaving 9.4 s of fuel, so the health warning can apply.
        Host.Pass(140.5f, 0.5f);
        // Each step sets health absolutely by passing the difference to Updatehealthrs. 21 shows
        // nothing, 16 shows the warning, and 15 right after 16 keeps it. 25 clears it, and 15
        // right after 25 does not bring it back.
        int[] health = { 21, 16, 15, 25, 15 };
        bool[] warning = { false, true, true, false, false };
        for (int i = 0; i < health.Length; i++)
        {
            level.Updatehealthrs(health[i] - level.PlayerHealth);
            Host.Frame(Step);
            Assert.Equal(warning[i], level.Canvases[5].enabled);
        }
    }

    [Fact]
    public void L5_UpdateScrAddsExactlyItsPointsOnEveryScoreLabel()
    {
        // The 100 saved before opening must come through the opening unchanged.
        PlayerPrefs.SetInt("TotalScore", 100);
        LevelManager level = Open<LevelManager>("Level");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
        // UpdateScr saves the new total at once; the labels are checked only after the next frame.
        level.UpdateScr(25);
        Assert.Equal(125, PlayerPrefs.GetInt("TotalScore"));
        Host.Frame(Step);
        foreach (UnityEngine.UI.Text total in new[] { level.Screentext, level.pauseTotalscoretext, level.CongTotalscore, level.Failtotalscore })
        {
            Assert.Equal("125", total.text);
        }
        // Level-score labels show only this level's points, 25, not the total.
        foreach (UnityEngine.UI.Text levelScore in new[] { level.LevelscorePause, level.faillevelscoretext, level.CongLevelscore })
        {
            Assert.Equal("25", levelScore.text);
        }
    }

    [Fact]
    public void L6_APickupAddsItsAmountsPlaysTheBonusSoundAndIsRemoved()
    {
        LevelManager level = Open<LevelManager>("Level");
        // score and bonuses are static, so the test compares against their values after opening
        // rather than fixed numbers.
        int score = LevelManager.score;
        int bonuses = LevelManager.bonuses;
        GameObject pickup = GameObject.Find("Pickup");
        Touch(level.gameObject, "Pickup");
        Assert.Equal(score + 10, LevelManager.score);
        Assert.Equal(bonuses + 1, LevelManager.bonuses);
        Assert.Equal(105, LevelManager.playerH);
        Assert.Equal(110, LevelManager.playerMH);
        Assert.Equal(4, LevelManager.lives);
        Assert.Equal("bonus", Last(level.GetComponent<AudioSource>()));
        // The captured pickup reference compares false once it is destroyed.
        Assert.False(pickup);
    }

    [Fact]
    public void L7_ATakenCheckPointPlaysItsSoundBecomesTheLastAndShowsItsMarkerUntilAnotherIsTaken()
    {
        LevelManager level = Open<LevelManager>("Level");
        Assert.False(Marker("CheckPoint1"));
        Touch(level.gameObject, "CheckPoint1");
        Host.Frame(Step);
        Assert.True(Marker("CheckPoint1"));
        Assert.Equal("checkpoint", Last(GameObject.Find("CheckPoint1").GetComponent<AudioSource>()));
        // last_CP is static and holds the taken checkpoint's transform.
        Assert.Same(GameObject.Find("CheckPoint1").transform, LevelManager.last_CP);
        Touch(level.gameObject, "CheckPoint2");
        Host.Frame(Step);
        Assert.True(Marker("CheckPoint2"));
        // Taking CheckPoint2 hides CheckPoint1's marker, so only the last one shows.
        Assert.False(Marker("CheckPoint1"));
    }

    [Fact]
    public void L8_ACrashingPlatformIsGoneCrashAfterSecondsAfterThePlayerStepsOnIt()
    {
        LevelManager level = Open<LevelManager>("Level");
        GameObject platform = GameObject.Find("Platform");
        Host.Contact(level.gameObject, platform, "OnTriggerEnter");
        // The platform still exists 1.9 s after contact and is gone at 2.1 s, bracketing a delay
        // near two seconds.
        Host.Pass(1.9f, Step);
        Assert.True(platform);
        Host.Pass(0.2f, Step);
        Assert.False(platform);
    }

    [Fact]
    public void L9_APatrollingEnemyRunsToPointToGoAndBackWhileAStandingOneStays()
    {
        Open<LevelManager>("Level");
        Transform patrol = GameObject.Find("PatrollingEnemy").transform;
        // x is 24 to 26 at 5 s, 29 to 30 at 9.5 s, 24 to 26 at 14.5 s, 20 to 21 at 19 s and 21 to
        // 23 at 21 s, so the patrol runs between about 20 and 30.
        Host.Pass(5f, Step);
        Assert.InRange(patrol.position.x, 24f, 26f);
        Assert.True(patrol.GetComponent<Animation>().IsPlaying("run"));
        Host.Pass(4.5f, Step);
        Assert.InRange(patrol.position.x, 29f, 30f);
        Host.Pass(5f, Step);
        Assert.InRange(patrol.position.x, 24f, 26f);
        Host.Pass(4.5f, Step);
        Assert.InRange(patrol.position.x, 20f, 21f);
        Host.Pass(2f, Step);
        Assert.InRange(patrol.position.x, 21f, 23f);
        // The aggressive enemy has had no contact and must sit exactly at its start.
        Assert.Equal(new Vector3(0f, 0f, 30f), GameObject.Find("AggressiveEnemy").transform.position);

        // With the patrol enemy made aggressive and the player 5 units ahead on z, x may grow by
        // at most 0.2 over six seconds in its field.
        patrol.GetComponent<Enemy>().Agressive = true;
        float x = patrol.position.x;
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = patrol.position + new Vector3(0f, 0f, 5f);
        GameObject field = patrol.Find("EnemyField").gameObject;
        Host.Contact(player, field, "OnTriggerEnter");
        Host.Pass(6f, Step);
        Host.Contact(player, field, "OnTriggerExit");
        Host.Frame(Step);
        Assert.InRange(patrol.position.x, x, x + 0.2f);
    }

    [Fact]
    public void L10_EnteringTheFieldMakesTheEnemyAttackCloseInAndHurtThePlayerUntilTheFieldIsLeft()
    {
        LevelManager level = Open<LevelManager>("Level");
        // Places the player at x 30, on the enemy's z of 30.
        level.transform.position = new Vector3(30f, 0f, 30f);
        Enemy enemy = GameObject.Find("AggressiveEnemy").GetComponent<Enemy>();
        GameObject field = enemy.transform.Find("EnemyField").gameObject;
        Host.Contact(level.gameObject, field, "OnTriggerEnter");
        Host.Frame(Step);
        Assert.True(enemy.GetComponent<Animation>().IsPlaying("attack"));
        Assert.Equal("scream", enemy.GetComponent<AudioSource>().clip.name);
        // The first hit lands on entering, taking health from 100 to 90.
        Assert.Equal(90, level.PlayerHealth);
        Host.Pass(1.1f, Step);
        // One more 10-point hit lands within 1.1 s.
        Assert.Equal(80, level.PlayerHealth);
        // The enemy closes to between 9 and 10 units and keeps z at 30.
        Assert.InRange(Vector3.Distance(enemy.transform.position, level.transform.position), 9f, 10f);
        Assert.Equal(30f, enemy.transform.position.z, 3);
        Assert.True(enemy.GetComponent<AudioSource>().isPlaying);
        // played records each clip start, so a single entry means the scream is not restarted
        // while the player stays.
        Assert.Single(enemy.GetComponent<AudioSource>().played);
        Host.Contact(level.gameObject, field, "OnTriggerExit");
        // Leaving stops the damage, and the enemy is idle within 2 s.
        Host.Pass(2f, Step);
        Assert.True(enemy.GetComponent<Animation>().IsPlaying("idle"));
        Assert.Equal(80, level.PlayerHealth);

        // A quick leave and re-entry takes health from 80 to 60 within the next second, which is
        // two more hits.
        Host.Contact(level.gameObject, field, "OnTriggerEnter");
        Host.Frame(Step);
        Host.Contact(level.gameObject, field, "OnTriggerExit");
        Host.Frame(Step);
        Host.Contact(level.gameObject, field, "OnTriggerEnter");
        Host.Pass(1f, Step);
        Assert.Equal(60, level.PlayerHealth);
    }

    [Fact]
    public void L11_EachFireButtonTakesItsDamageOncePerIntervalMakesTheEnemyAggressiveAndRegenerationStopsAtMaxHeath()
    {
        LevelManager level = Open<LevelManager>("Level");
        Enemy enemy = GameObject.Find("PatrollingEnemy").GetComponent<Enemy>();
        // Fire1, Fire2 and Fire3 take 10, 20 and 30, giving 90, 70 and 40 from 100.
        float[] expected = { 90f, 70f, 40f };
        string[] buttons = { "Fire1", "Fire2", "Fire3" };
        for (int i = 0; i < 3; i++)
        {
            Host.Hold(buttons[i]);
            Host.Frame(Step);
            // Two stay contacts in one frame must count only once.
            Host.Contact(level.gameObject, enemy.gameObject, "OnTriggerStay");
            Host.Contact(level.gameObject, enemy.gameObject, "OnTriggerStay");
            Assert.Equal(expected[i], enemy.Health);
            Host.Release(buttons[i]);
            // Waiting 1.1 s after release lets the next button's hit count.
            Host.Pass(1.1f, Step);
        }
        Assert.True(enemy.GetComponent<Animation>().IsPlaying("attack"));

        Enemy regenerating = GameObject.Find("AggressiveEnemy").GetComponent<Enemy>();
        Host.Hold("Fire1");
        Host.Frame(Step);
        Host.Contact(level.gameObject, regenerating.gameObject, "OnTriggerStay");
        // A Fire1 hit leaves this enemy at 90; three seconds later it is back at 100 and no
        // higher.
        Assert.Equal(90f, regenerating.Health);
        Host.Release("Fire1");
        Host.Pass(3f, Step);
        Assert.Equal(100f, regenerating.Health);
    }

    [Fact]
    public void L12_ALayer20EnemyDiesAtZeroHealthWithItsRewardsWhileOtherLayersDoNot()
    {
        LevelManager level = Open<LevelManager>("Level");
        Enemy enemy = GameObject.Find("PatrollingEnemy").GetComponent<Enemy>();
        Enemy other = GameObject.Find("Enemy14").GetComponent<Enemy>();
        float fuel = level.fuel.size;
        int bonuses = LevelManager.bonuses;
        Host.Hold("Fire3");
        // Fire3 hits of 30 each: after four, 100 - 120 is below zero.
        for (int i = 0; i < 4; i++)
        {
            Host.Frame(Step);
            Host.Contact(level.gameObject, enemy.gameObject, "OnTriggerStay");
            Host.Pass(1.1f, Step);
        }
        Assert.True(enemy.GetComponent<Animation>().IsPlaying("die"));
        // The kill adds 25 at once and another 25 five seconds later, 50 in all.
        Assert.Equal("25", level.Screentext.text);
        // On the kill, player health rises to 110 and bonuses rise by 2.
        Assert.Equal(110, level.PlayerHealth);
        Assert.Equal(bonuses + 2, LevelManager.bonuses);
        Assert.True(level.fuel.size > fuel);
        Assert.True(level.Cam2.enabled);
        Assert.False(enemy.gameObject.activeSelf);
        Host.Pass(5f, Step);
        Assert.Equal("50", level.Screentext.text);
        Assert.True(level.Cam1.enabled);
        Assert.False(level.Cam2.enabled);

        // Enemy14 is on another layer; at health 0 it stays active and does not play die.
        Assert.Equal(0f, other.Health);
        Assert.True(other.gameObject.activeSelf);
        Assert.False(other.GetComponent<Animation>().IsPlaying("die"));
    }

    [Fact]
    public void L13_TouchingAContactKillEnemyPlaysItsLayersKillSceneAndRewardsFiveSecondsLater()
    {
        // effects[i] is the WildAnimal index expected on for layers[i]; -1 means none of 22 to 27.
        int[] layers = { 14, 15, 16, 17, 18, 19, 21 };
        int[] effects = { -1, 26, 27, 25, 24, 23, 22 };
        for (int i = 0; i < layers.Length; i++)
        {
            // Reopening for each layer starts every case from a fresh scene.
            LevelManager level = Open<LevelManager>("Level");
            int score = int.Parse(level.Screentext.text);
            Touch(level.gameObject, "Enemy" + layers[i]);
            Assert.True(level.GetComponent<Animation>().IsPlaying("Attack3"));
            // Only the layer 15 kill leaves Cam2 off.
            Assert.Equal(layers[i] != 15, level.Cam2.enabled);
            for (int effect = 22; effect <= 27; effect++)
            {
                Assert.Equal(effect == effects[i], level.WildAnimal[effect].activeSelf);
            }
            // 5.2 s later the reward of 25 has been added, Cam1 is back, the WildAnimal set
            // matches M1's again and the enemy is removed.
            Host.Pass(5.2f, Step);
            Assert.Equal((score + 25).ToString(), level.Screentext.text);
            Assert.True(level.Cam1.enabled);
            Assert.Equal(new[] { 7, 8, 9, 10, 11, 18, 19 }, Active(level.WildAnimal));
            Assert.False(GameObject.Find("Enemy" + layers[i]));
        }
    }
}
