/*
 * Walks through the game as a console run: Main registers the scene builders, then plays the menu,
 * the level, the game-over screen and the missions in that order. Each job opens a scene, runs
 * frames, holds or releases buttons, sends contacts or calls button handlers, then reads fields,
 * PlayerPrefs and Host state and prints one line through Say. Open builds the scene and runs one
 * frame before it looks up the script, so each job fetches its script again after a reopen or
 * reload instead of reusing an older reference. PlayerPrefs, Time.timeScale and static fields such
 * as LevelManager.score are never reset here between jobs, so the order of the jobs matters.
 */
using System.Collections.Generic;
using MadLevelManager;
using UnityEngine;

/// <summary>
/// Plays the host's part: builds each scene, runs it frame by frame and plays every job of the game
/// once, as the player, the buttons and the engine would. After each job it prints what the scripts
/// then show, read from the objects.
/// </summary>
public static class Program
{
    /// <summary>
    /// Length in seconds of every single frame Open and the jobs run, and the usual step of
    /// Host.Pass; the long fuel and timer waits use 0.5 s steps instead.
    /// </summary>
    const float Step = 0.1f;

    public static void Main()
    {
        // Must run before any Host.Open, since it fills Host.scenes with the builders that Open
        // looks up by name.
        Scenes.Register();
        Host.Reset();
        // PlayLevel clears Missionrs before it starts, and PlayMissions opens the menu before each
        // mission, so these jobs do not count on the menu job's saved values.
        PlayMenu();
        PlayLevel();
        PlayGameOver();
        PlayMissions();
    }

    static void PlayMenu()
    {
        Host.Open("Menu");
        Host.Frame(Step);
        // Looked up after the first frame so the menu script has run once before its windows and
        // buttons are read.
        mainmenu menu = Find<mainmenu>();
        Say("M1", "opened the menu", "exit window " + On(menu.exitwind.enabled) + ", rate window " + On(menu.ratewind.enabled) + ", buttons " + Buttons(menu) + ", Score " + PlayerPrefs.GetInt("Score") + ", ads " + PlayerPrefs.GetInt("ads") + ", time scale " + Time.timeScale);

        SampleAd ads = Find<SampleAd>();
        AudioSource audio = menu.GetComponent<AudioSource>();
        menu.play();
        Host.Frame(Step);
        Say("M2", "pressed Play", "ad requests " + ads.requests + ", played " + Last(audio) + ", scene " + Host.scene);

        // The menu is rebuilt before each later menu job, so windows opened by the previous job
        // start again from the state BuildMenu gives them.
        menu = Open<mainmenu>("Menu");
        menu.exit();
        string shown = "exit window " + On(menu.exitwind.enabled) + ", buttons " + Buttons(menu);
        menu.Nopressed();
        shown += "; after No: exit window " + On(menu.exitwind.enabled) + ", buttons " + Buttons(menu);
        // Exit is pressed again because No closed the window; Yes is then pressed with the exit
        // window open.
        menu.exit();
        menu.yespressed();
        Say("M3", "pressed exit, No, exit, Yes", shown + "; after Yes: time scale " + Time.timeScale + ", quit " + Host.quit);

        menu = Open<mainmenu>("Menu");
        menu.ratewind1();
        shown = "rate window " + On(menu.ratewind.enabled) + ", buttons " + Buttons(menu);
        menu = Open<mainmenu>("Menu");
        // The key is held across one frame so that scripts reading input in Update see it, and it
        // is released before the next button is pressed.
        Host.Hold("Escape");
        Host.Frame(Step);
        shown += "; holding Escape: rate window " + On(menu.ratewind.enabled) + ", buttons " + Buttons(menu);
        Host.Release("Escape");
        menu.later();
        shown += "; later: rate window " + On(menu.ratewind.enabled) + ", exit window " + On(menu.exitwind.enabled);
        menu.rateUrl();
        shown += "; pages " + Host.url;
        menu.moregames();
        shown += ", " + Host.url;
        menu.fbLink();
        Say("M4", "pressed rate, held Escape, later, rate us, more games, Facebook", shown + ", " + Host.url);

        menu = Open<mainmenu>("Menu");
        menu.settingWindow();
        shown = "buttons " + Buttons(menu);
        menu.optTilt();
        shown += "; Tilt: optSteering " + PlayerPrefs.GetString("optSteering") + ", buttons " + Buttons(menu);
        menu.settingWindow();
        menu.optSteer();
        Say("M5", "opened settings, chose Tilt, then Steer", shown + "; Steer: optSteering " + PlayerPrefs.GetString("optSteering"));

        menu.triggerAudio();
        shown = "volume " + AudioListener.volume + ", image " + menu.volumeBtn.GetComponent<UnityEngine.UI.Image>().sprite.name;
        menu.triggerAudio();
        Say("M6", "pressed sound twice", shown + "; then volume " + AudioListener.volume + ", image " + menu.volumeBtn.GetComponent<UnityEngine.UI.Image>().sprite.name);

        menu.Reset();
        menu.back();
        Host.Frame(Step);
        Say("M7", "pressed reset, then back", "TotalScore " + PlayerPrefs.GetInt("TotalScore") + ", Missionrs " + PlayerPrefs.GetString("Missionrs") + ", scene " + Host.scene + ", menu built again " + (Find<mainmenu>() != null));
    }

    static void PlayLevel()
    {
        // An empty saved mission is what L1 calls opening with no saved mission; L2 later saves M6
        // the same way.
        PlayerPrefs.SetString("Missionrs", "");
        LevelManager level = Open<LevelManager>("Level");
        string shown = "mission " + level.curMissions + ", animals " + Active(level.WildAnimal) + ", objects " + Active(level.gameplayobj) + ", target texts " + Enabled(level.targettext) + ", image " + Active(level.Images) + ", intro " + On(level.Canvases[4].enabled);
        Host.Pass(3f, Step);
        Say("L1", "opened the level with no saved mission", shown + "; after 3 s: time scale " + Time.timeScale + ", camera " + On(level.Cam1.enabled) + ", orbit camera " + On(level.Cam2.enabled));

        GameObject player = level.gameObject;
        shown = "";
        // Reads the first target text before each of the three catches, so the line shows the
        // count as it was before every catch.
        for (int i = 0; i < 3; i++)
        {
            shown += " " + level.targettext[0].text;
            // Target14 is the object Scenes puts on layer 14, the lowest of the target layers 14
            // to 23.
            Host.Contact(player, GameObject.Find("Target14"), "OnTriggerEnter");
            Host.Pass(0.2f, Step);
        }
        AudioSource audio = player.GetComponent<AudioSource>();
        shown = "M1 fish text before each catch" + shown + ", third catch: win canvas " + On(level.Canvases[1].enabled) + ", time scale " + Time.timeScale + ", playing " + Playing(audio) + ", TScore " + PlayerPrefs.GetInt("TScore") + ", next mission " + PlayerPrefs.GetString("Missionrs");
        Host.Pass(0.6f, Step);
        // Found again because the wait above covers the reload; the older reference belongs to the
        // scene from before it.
        level = Find<LevelManager>();
        shown += "; reloaded 0.5 s later: mission " + level.curMissions + ", image " + Active(level.Images);
        PlayerPrefs.SetString("Missionrs", "M6");
        level = Open<LevelManager>("Level");
        Host.Pass(1f, Step);
        shown += "; saved M6: won before a shark " + level.Canvases[1].enabled;
        Host.Contact(level.gameObject, GameObject.Find("Target20"), "OnTriggerEnter");
        Host.Frame(Step);
        Say("L2", "caught three fish in M1, waited for the level to reload, then caught a shark in M6", shown + ", after it " + level.Canvases[1].enabled + ", next mission " + PlayerPrefs.GetString("Missionrs"));

        level = Open<LevelManager>("Level");
        shown = "fuel bar " + level.fuel.size.ToString("f2");
        // 135 s and then 15 s add up to the 150 s that the labels treat as the full fuel time, so
        // the first read is at 15 s left and the second at 0 s.
        Host.Pass(135f, 0.5f);
        shown += ", at 15 s left: bar " + level.fuel.size.ToString("f2") + ", warning " + On(level.Canvases[5].enabled);
        Host.Pass(15f, 0.5f);
        shown += "; at 0 s: fail canvas " + On(level.Canvases[0].enabled);
        Host.Pass(3.5f, 0.5f);
        Say("L3", "let the fuel run out", shown + ", 3 s later fail canvas " + On(level.Canvases[0].enabled) + ", time scale " + Time.timeScale);

        level = Open<LevelManager>("Level");
        // 140.5 s of a 150 s fuel time leaves the roughly 10 s of fuel the job's label names.
        Host.Pass(140.5f, 0.5f);
        shown = "health bar " + level.bar.size.ToString("f2") + ", warning " + On(level.Canvases[5].enabled);
        // Scenes starts PlayerHealth at 100, so -82 leaves 18 and the following -18 brings it to
        // 0.
        level.Updatehealthrs(-82);
        Host.Frame(Step);
        shown += "; at 18: health bar " + level.bar.size.ToString("f2") + ", warning " + On(level.Canvases[5].enabled);
        level.Updatehealthrs(-18);
        Host.Frame(Step);
        shown += "; at 0: player controller " + On(level.GetComponent<PlayerController>().enabled);
        Host.Pass(3.5f, Step);
        Say("L4", "took health away with 10 s of fuel left", shown + ", fail canvas " + On(level.Canvases[0].enabled));

        level = Open<LevelManager>("Level");
        level.UpdateScr(25);
        Host.Frame(Step);
        Say("L5", "added 25 points", "total labels " + level.Screentext.text + " " + level.pauseTotalscoretext.text + " " + level.CongTotalscore.text + " " + level.Failtotalscore.text + ", level labels " + level.LevelscorePause.text + " " + level.faillevelscoretext.text + " " + level.CongLevelscore.text);

        player = level.gameObject;
        audio = player.GetComponent<AudioSource>();
        shown = "score " + LevelManager.score + ", bonuses " + LevelManager.bonuses + ", health " + LevelManager.playerH + ", max health " + LevelManager.playerMH + ", lives " + LevelManager.lives;
        GameObject pickup = GameObject.Find("Pickup");
        Host.Contact(player, pickup, "OnTriggerEnter");
        Host.Frame(Step);
        Say("L6", "touched the pickup", "before: " + shown + "; after: score " + LevelManager.score + ", bonuses " + LevelManager.bonuses + ", health " + LevelManager.playerH + ", max health " + LevelManager.playerMH + ", lives " + LevelManager.lives + ", played " + Last(audio) + ", pickup left " + (bool)pickup);

        GameObject first = GameObject.Find("CheckPoint1");
        GameObject second = GameObject.Find("CheckPoint2");
        shown = "markers " + Marker(first) + " " + Marker(second);
        Host.Contact(player, first, "OnTriggerEnter");
        Host.Frame(Step);
        shown += "; first taken: sound " + Last(first.GetComponent<AudioSource>()) + ", last checkpoint " + LevelManager.last_CP.name + ", markers " + Marker(first) + " " + Marker(second);
        Host.Contact(player, second, "OnTriggerEnter");
        Host.Frame(Step);
        Say("L7", "took both checkpoints", shown + "; second taken: last checkpoint " + LevelManager.last_CP.name + ", markers " + Marker(first) + " " + Marker(second));

        GameObject platform = GameObject.Find("Platform");
        Host.Contact(player, platform, "OnTriggerEnter");
        Host.Pass(1.9f, Step);
        shown = "after 1.9 s there " + (bool)platform;
        Host.Pass(0.2f, Step);
        Say("L8", "stepped on the platform (CrashAfter 2)", shown + ", after 2.1 s there " + (bool)platform);

        level = Open<LevelManager>("Level");
        Transform patrol = GameObject.Find("PatrollingEnemy").transform;
        shown = "x " + patrol.position.x.ToString("f1");
        // Four 5 s waits make the 20 s of the label; the patrol runs between x 20 and PointToGo at
        // x 30 as Scenes sets them.
        for (int i = 0; i < 4; i++)
        {
            Host.Pass(5f, Step);
            shown += " → " + patrol.position.x.ToString("f1");
        }
        Enemy standing = GameObject.Find("AggressiveEnemy").GetComponent<Enemy>();
        Say("L9", "watched the enemies for 20 s", "patrol " + shown + ", run clip " + On(patrol.GetComponent<Animation>().IsPlaying("run")) + "; standing enemy stays at z " + standing.transform.position.z);

        player = level.gameObject;
        GameObject field = standing.transform.Find("EnemyField").gameObject;
        Host.Contact(player, field, "OnTriggerEnter");
        Host.Frame(Step);
        shown = "attack clip " + On(standing.GetComponent<Animation>().IsPlaying("attack")) + ", sound " + Playing(standing.GetComponent<AudioSource>()) + ", distance 30 → ";
        Host.Pass(2f, Step);
        // The 30 printed before the arrow is the starting gap: Scenes puts this enemy at z 30 and
        // leaves the player at its default position.
        shown += Vector3.Distance(standing.transform.position, player.transform.position).ToString("f1") + ", player health 100 → " + level.PlayerHealth;
        Host.Contact(player, field, "OnTriggerExit");
        Host.Pass(2f, Step);
        Say("L10", "walked into the standing enemy's field, stayed 2 s, left", shown + "; left: idle clip " + On(standing.GetComponent<Animation>().IsPlaying("idle")) + ", player health " + level.PlayerHealth);

        level = Open<LevelManager>("Level");
        player = level.gameObject;
        standing = GameObject.Find("AggressiveEnemy").GetComponent<Enemy>();
        shown = "";
        // Each button is held across one frame first, so PlayerController.Update sets its attack
        // flag before the contact is sent; the 1.1 s wait after release keeps the next hit apart
        // from this one.
        foreach (string button in new string[] { "Fire1", "Fire2", "Fire3" })
        {
            Host.Hold(button);
            Host.Frame(Step);
            float before = standing.Health;
            Host.Contact(player, standing.gameObject, "OnTriggerStay");
            Host.Frame(Step);
            shown += button + " " + before.ToString("f0") + " → " + standing.Health.ToString("f0") + ", attack clip " + On(standing.GetComponent<Animation>().IsPlaying("attack")) + "; ";
            Host.Release(button);
            Host.Pass(1.1f, Step);
        }
        // Scenes gives this enemy RegenerationPerSecond 5 and MaxHeath 100, so 20 s are enough to
        // bring back 100 points of health.
        Host.Pass(20f, Step);
        Say("L11", "hit the standing enemy with Fire1, Fire2 and Fire3 from outside its field", shown + "20 s later regenerated to " + standing.Health.ToString("f0") + " of MaxHeath " + standing.MaxHeath);

        level = Open<LevelManager>("Level");
        player = level.gameObject;
        Enemy victim = GameObject.Find("PatrollingEnemy").GetComponent<Enemy>();
        shown = "score " + level.Screentext.text + ", bonuses " + LevelManager.bonuses + ", health " + level.PlayerHealth;
        // Fire3 pairs with damage3, 30, so four hits add up to 120, which is more than the 100
        // Health that MakeEnemy gives.
        Host.Hold("Fire3");
        for (int i = 0; i < 4; i++)
        {
            Host.Frame(Step);
            Host.Contact(player, victim.gameObject, "OnTriggerStay");
            Host.Pass(1f, Step);
        }
        Host.Release("Fire3");
        shown += "; Health " + victim.Health + ": die clip " + On(victim.GetComponent<Animation>().IsPlaying("die")) + ", score " + level.Screentext.text + ", bonuses " + LevelManager.bonuses + ", health " + level.PlayerHealth + ", orbit camera " + On(level.Cam2.enabled) + ", enemy shown " + victim.gameObject.activeSelf;
        Host.Pass(5f, Step);
        Say("L12", "hit the patrolling enemy with Fire3 until its Health ran out", "before: " + shown + "; 5 s later: score " + level.Screentext.text + ", health " + level.PlayerHealth + ", orbit camera " + On(level.Cam2.enabled));

        shown = "";
        // The two arrays are paired by index and must stay the same length; layer 20 is left out
        // because Scenes uses it for the two enemies that fight back.
        string[] effects = { "sword", "magic fire", "teleport", "meteor", "frost", "freeze", "thunder" };
        int[] layers = { 14, 15, 16, 17, 18, 19, 21 };
        for (int i = 0; i < layers.Length; i++)
        {
            // The level is rebuilt for each layer so every contact starts from a fresh score and
            // fresh effects.
            level = Open<LevelManager>("Level");
            string before = level.Screentext.text;
            Host.Contact(level.gameObject, GameObject.Find("Enemy" + layers[i]), "OnTriggerEnter");
            Host.Frame(Step);
            // The six effect objects are WildAnimal 22 to 27, printed as indices 0 to 5, so an
            // effect printed as [2] is WildAnimal 24.
            shown += layers[i] + " " + effects[i] + ": effect " + Active(new GameObject[] { level.WildAnimal[22], level.WildAnimal[23], level.WildAnimal[24], level.WildAnimal[25], level.WildAnimal[26], level.WildAnimal[27] }) + ", Attack3 " + On(level.GetComponent<Animation>().IsPlaying("Attack3")) + ", orbit camera " + On(level.Cam2.enabled);
            Host.Pass(5.2f, Step);
            shown += ", score " + before + " → " + level.Screentext.text + " 5 s later; ";
        }
        Say("L13", "touched the enemy on each contact-kill layer", shown + "(effects are WildAnimal 22 to 27 as indices 0 to 5)");
    }

    static void PlayGameOver()
    {
        string shown = "";
        foreach (string button in new string[] { "Try Again", "Main Menu" })
        {
            // The screen is rebuilt for each button, so Main Menu is pressed on a fresh screen and
            // not on the scene that Try Again loaded.
            GameOver screen = Open<GameOver>("GameOver");
            AudioSource audio = screen.GetComponent<AudioSource>();
            shown += "music " + Playing(audio) + " loop " + audio.loop + ", label " + string.Join("/", Host.labels) + ", buttons " + string.Join("/", Host.buttons);
            Host.Click(button);
            Host.Frame(Step);
            shown += "; " + button + " loads " + Host.scene + "; ";
        }
        Say("G1", "opened the game-over screen after the level, pressed each button", shown);
    }

    static void PlayMissions()
    {
        string shown = "";
        // Missions is reopened with each argument M1 to M11, reading the starting time, position,
        // soldiers and enemies for each one.
        for (int m = 1; m <= 11; m++)
        {
            Missions mission = OpenMission("M" + m);
            shown += "M" + m + " " + mission.timetext.text + " s at x " + mission.rhino.position.x + " soldiers " + Active(mission.soliders) + " enemies " + Active(mission.enemy) + "; ";
        }
        Say("N1", "opened Missions with M1 to M11", shown);

        Missions won = OpenMission("M1");
        // Three targets are cleared 4.5 s apart before the long wait runs the timer down.
        for (int i = 0; i < 3; i++)
        {
            won.UpdateTarget(1);
            Host.Pass(4.5f, Step);
        }
        Host.Pass(60f, 0.5f);
        shown = "3 cleared: win screen " + On(won.Canvases[0].enabled) + ", completed " + MadLevelProfile.IsCompleted("Mission M1") + ", TotalScore " + PlayerPrefs.GetInt("TotalScore");
        Missions lost = OpenMission("M2");
        Host.Pass(103.5f, 0.5f);
        shown += "; none cleared: lose screen " + On(lost.Canvases[1].enabled) + ", completed " + MadLevelProfile.IsCompleted("Mission M2");
        Missions tenth = OpenMission("M10");
        tenth.UpdateTarget(3);
        Host.Pass(204.5f, 0.5f);
        Say("N2", "let the timer run out", shown + "; M10, 3 cleared: completion screen " + On(tenth.Canvases[2].enabled) + ", completed " + MadLevelProfile.IsCompleted("Mission M10"));

        Missions mission1 = OpenMission("M1");
        shown = "";
        for (int i = 0; i < 3; i++)
        {
            mission1.UpdateTarget(1);
            Host.Frame(Step);
            shown += mission1.targets + ": cutscene camera " + On(mission1.cam2.enabled) + ", Jump Low " + On(mission1.german.GetComponent<Animation>().IsPlaying("Jump Low")) + ", target texts " + Active(mission1.targettext) + ", hint " + On(mission1.Canvases[7].enabled) + "; ";
            Host.Pass(8.5f, Step);
        }
        Say("N3", "cleared three targets", shown + "camera back " + On(mission1.cam.enabled));

        mission1 = OpenMission("M1");
        // A ragdoll is dropped by hand at the camera, so the line can show whether a ragdoll the
        // mission did not make also disappears after 3 s.
        GameObject dropped = (GameObject)Object.Instantiate(mission1.ragdoll, mission1.cam.transform.position, mission1.cam.transform.rotation);
        Host.Pass(3.5f, Step);
        shown = "a ragdoll dropped in play left after 3 s " + (bool)dropped + "; ";
        foreach (int pow in new int[] { 15, 30, 21, 35 })
        {
            mission1.UpdatePower(pow);
            Host.Frame(Step);
            shown += "power " + mission1.power + ": icon " + Active(mission1.setpower) + ", warning " + On(mission1.Canvases[9].enabled) + "; ";
        }
        // Looked up by the name Unity gives to a clone of the ragdoll prefab; it is checked
        // against the camera position together with the body and the cutscene camera.
        GameObject body = GameObject.Find("ragdoll(Clone)");
        shown += "ragdoll at the camera " + (body && body.transform.position == mission1.cam.transform.position) + ", body shown " + mission1.body22.activeSelf + ", cutscene camera " + On(mission1.cam2.enabled);
        Host.Pass(3.5f, Step);
        Say("N4", "took power away four times", shown + "; 3 s later: lose screen " + On(mission1.Canvases[1].enabled) + ", time scale " + Time.timeScale + ", death ragdoll left " + (bool)body);

        mission1 = OpenMission("M1");
        string before = mission1.scoretext.text;
        mission1.UpdateScr(50);
        Host.Frame(Step);
        shown = "score " + before + " → " + mission1.scoretext.text + ", score canvas " + On(mission1.Canvases[6].enabled);
        Host.Pass(3f, Step);
        Say("N5", "added 50 points", shown + ", 3 s later " + On(mission1.Canvases[6].enabled));

        // Reuses the mission from N5 without reopening it, and holds Escape for one frame only.
        Host.Hold("Escape");
        Host.Frame(Step);
        Host.Release("Escape");
        Say("N6", "pressed Escape", "pause canvas " + On(mission1.Canvases[4].enabled) + ", time scale " + Time.timeScale);

        mission1 = OpenMission("M1");
        GameObject gate = GameObject.Find("Gate");
        Host.Contact(mission1.gameObject, gate, "OnTriggerEnter");
        Host.Frame(Step);
        Say("N7", "reached the gate", "gate " + On(gate.activeSelf) + ", walls " + Active(mission1.walls) + ", enemies " + Active(mission1.enemy) + ", third enemies " + Active(mission1.enemy3));
    }

    /// <summary>
    /// Goes back through the menu, as the player does after a mission's screen stopped time, then
    /// opens Missions as the level-select screen would.
    /// </summary>
    static Missions OpenMission(string arguments)
    {
        // The menu is opened first, as a player would go through it after a mission screen stopped
        // time.
        Open<mainmenu>("Menu");
        // Both values are set before Open builds the scene and runs its first frame, when the
        // Missions script may read them.
        MadLevel.arguments = arguments;
        MadLevel.currentLevelName = "Mission " + arguments;
        return Open<Missions>("Missions");
    }

    /// <summary>
    /// Builds the scene, runs its first frame and returns its script.
    /// </summary>
    static T Open<T>(string scene) where T : Object
    {
        // Building the scene and running one frame before Find lets the scene's scripts run once
        // before their fields are read.
        Host.Open(scene);
        Host.Frame(Step);
        return Find<T>();
    }

    static T Find<T>() where T : Object
    {
        // Returns the first live object of type T; when there is none the cast gives null.
        return (T)Object.FindObjectOfType(typeof(T));
    }

    static void Say(string job, string did, string shown)
    {
        // Prints lines such as "M1 opened the menu: exit window off, ...", with the job tag first.
        System.Console.WriteLine(job + " " + did + ": " + shown);
    }

    static string On(bool value)
    {
        return value ? "on" : "off";
    }

    static string Buttons(mainmenu menu)
    {
        // Reports "shown" only when all four buttons are active; if any one is hidden it reports
        // "hidden", so a mixed state cannot be told apart from all four hidden.
        return menu.playbtn.activeSelf && menu.exitbtn.activeSelf && menu.ratebtn.activeSelf && menu.morebtn.activeSelf ? "shown" : "hidden";
    }

    static string Last(AudioSource audio)
    {
        // The last clip added to the source's played list, so a PlayOneShot counts as well as
        // Play; an empty list gives "nothing".
        return audio.played.Count == 0 ? "nothing" : audio.played[audio.played.Count - 1].name;
    }

    static string Playing(AudioSource audio)
    {
        // The clip's name only while the source is playing; a source that was stopped gives
        // "nothing" even if it played before.
        return audio.isPlaying ? audio.clip.name : "nothing";
    }

    static string Marker(GameObject checkPoint)
    {
        // Reads the Renderer on the checkpoint's child named Marker, which MakeCheckPoint adds.
        return On(checkPoint.transform.Find("Marker").GetComponent<Renderer>().enabled);
    }

    /// <summary>
    /// Lists the indices of the active objects, for example "[0,2]" when only the first and third
    /// are active; no active objects give "[]".
    /// </summary>
    static string Active(GameObject[] all)
    {
        List<int> on = new List<int>();
        for (int i = 0; i < all.Length; i++)
        {
            if (all[i].activeSelf)
            {
                on.Add(i);
            }
        }
        return "[" + string.Join(",", on) + "]";
    }

    /// <summary>
    /// Same index list as Active but for enabled components, for example "[0]" when only the first
    /// target text is enabled.
    /// </summary>
    static string Enabled(Behaviour[] all)
    {
        List<int> on = new List<int>();
        for (int i = 0; i < all.Length; i++)
        {
            if (all[i].enabled)
            {
                on.Add(i);
            }
        }
        return "[" + string.Join(",", on) + "]";
    }
}
