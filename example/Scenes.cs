/*
 * Builds the four scenes in code and registers each builder under its scene name, so that
 * Host.Open can build a scene anew each time it is asked for one. Each builder creates plain
 * GameObjects, adds the components the scripts expect and fills the Inspector fields with named
 * placeholder assets. The names given here are how the jobs find the objects later through
 * GameObject.Find or Transform.Find, and the array sizes set which indices the scripts can use.
 * Add, Many, Objects, Child and Asset are the small builders the four scene builders share.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes, built in code as the editor would build them: the objects, their
/// components and the Inspector values that the scripts read. Prefabs stay out of the scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keys must match the names Program passes to Host.Open: Menu, Level, GameOver and Missions.
    /// </summary>
    public static void Register()
    {
        Host.scenes["Menu"] = BuildMenu;
        Host.scenes["Level"] = BuildLevel;
        Host.scenes["GameOver"] = BuildGameOver;
        Host.scenes["Missions"] = BuildMissions;
    }

    public static void BuildMenu()
    {
        GameObject menu = new GameObject("MainMenu");
        menu.AddComponent<AudioSource>().clip = Asset<AudioClip>("menu music");
        mainmenu script = menu.AddComponent<mainmenu>();
        script.sound_touch = Asset<AudioClip>("touch");
        script.exitwind = Add<Canvas>("ExitWindow");
        script.ratewind = Add<Canvas>("RateWindow");
        script.playbtn = new GameObject("PlayButton");
        script.morebtn = new GameObject("MoreButton");
        script.ratebtn = new GameObject("RateButton");
        script.exitbtn = new GameObject("ExitButton");
        // The volume button carries an Image, whose sprite name the menu job reads after each
        // press of the sound button.
        script.volumeBtn = Add<Image>("VolumeButton").gameObject;
        // The ad script sits on its own object; the menu job finds it by type and counts its
        // requests.
        Add<SampleAd>("Ads");
    }

    /// <summary>
    /// The player is the object named _LevelManager: it carries LevelManager, PlayerController, an
    /// Animation, an AudioSource and a Collider. Targets stand on layers 14 to 23; the two enemies
    /// that fight back are on layer 20, and one enemy stands on each contact-kill layer.
    /// </summary>
    public static void BuildLevel()
    {
        GameObject player = new GameObject("_LevelManager");
        player.tag = "Player";
        player.AddComponent<Collider>();
        player.AddComponent<AudioSource>();
        player.AddComponent<PlayerController>();
        player.AddComponent<Animation>();
        LevelManager level = player.AddComponent<LevelManager>();
        level.MenuScene = "Menu";
        // Together with GameObjectName this names the child Marker, which MakeCheckPoint adds to
        // each checkpoint with a Renderer.
        level.EnableGameObjectInActiveCheckPoint = true;
        level.GameObjectName = "Marker";
        level.PlayerHealth = 100;
        level.OurPlayer = player;
        level.target = player;
        level.cfpp = new GameObject("cfpp");
        level.questSystem = new GameObject("QuestSystem");
        level.Cam1 = Add<Camera>("Camera");
        level.Cam2 = Add<Camera>("OrbitCamera");
        level.fuel = Add<Scrollbar>("FuelBar");
        level.bar = Add<Scrollbar>("HealthBar");
        level.Screentext = Add<Text>("ScoreText");
        level.pauseTotalscoretext = Add<Text>("PauseTotalScore");
        level.CongTotalscore = Add<Text>("WinTotalScore");
        level.Failtotalscore = Add<Text>("FailTotalScore");
        level.LevelscorePause = Add<Text>("PauseLevelScore");
        level.faillevelscoretext = Add<Text>("FailLevelScore");
        level.CongLevelscore = Add<Text>("WinLevelScore");
        // Twenty-three target texts and nine canvases; the jobs read canvas 0 as the fail screen,
        // 1 as the win screen, 4 as the intro and 5 as the warning.
        level.targettext = Many<Text>("TargetText", 23);
        level.Canvases = Many<Canvas>("Canvas", 9);
        level.Images = Objects("MissionImage", 10);
        // Every mission image starts inactive and canvas 8 starts disabled, so whatever the level
        // turns on is visible in the job output.
        foreach (GameObject image in level.Images)
        {
            image.SetActive(false);
        }
        level.Canvases[8].enabled = false;
        level.gameplayobj = Objects("GameplayObject", 19);
        level.WildAnimal = Objects("WildAnimal", 28);
        level.blodParticles = Host.Prefab("blood");
        level.BloodParticle = Host.Prefab("bloodParticle");
        level.soundwin = Asset<AudioClip>("win");
        level.soundfail = Asset<AudioClip>("fail");
        level.CollectingBonusSound = Asset<AudioClip>("bonus");
        Add<bl_MiniMap>("MiniMap");
        // One target for each layer from 14 to 23, named Target plus its layer, for example
        // Target14, which the level job finds by name.
        for (int layer = 14; layer <= 23; layer++)
        {
            GameObject target = new GameObject("Target" + layer);
            target.layer = layer;
            target.AddComponent<Collider>();
        }
        CollectableThing pickup = Add<CollectableThing>("Pickup");
        pickup.gameObject.AddComponent<Collider>();
        pickup.AmountOfScore = 10;
        pickup.AmountOfBonuses = 1;
        pickup.AmountOfAddHealth = 5;
        pickup.AmountOfAddMaxHealth = 10;
        pickup.AmountOfAddLives = 1;
        MakeCheckPoint("CheckPoint1", new Vector3(10f, 0f, 0f));
        MakeCheckPoint("CheckPoint2", new Vector3(40f, 0f, 0f));
        CrashingPlatform platform = Add<CrashingPlatform>("Platform");
        platform.gameObject.AddComponent<Collider>();
        platform.CrashAfter = 2f;

        // Starts at x 20 and runs toward PointToGo at x 30.
        Enemy patrol = MakeEnemy("PatrollingEnemy", 20, new Vector3(20f, 0f, 0f));
        patrol.Movement = movementType.MovingBetweenPoints;
        patrol.PointToGo = new Vector3(30f, 0f, 0f);
        patrol.BonusesForKilling = 2;
        // Placed at z 30, away from the player's default position.
        Enemy aggressive = MakeEnemy("AggressiveEnemy", 20, new Vector3(0f, 0f, 30f));
        aggressive.Agressive = true;
        aggressive.Damage = 10;
        aggressive.EnableRegeneration = true;
        aggressive.RegenerationPerSecond = 5f;
        // The contact-kill enemies start at Health 0 and sit at z equal to their layer, so each
        // one stands at its own place.
        foreach (int layer in new int[] { 14, 15, 16, 17, 18, 19, 21 })
        {
            Enemy enemy = MakeEnemy("Enemy" + layer, layer, new Vector3(-20f, 0f, layer));
            enemy.Health = 0f;
        }
    }

    public static void BuildGameOver()
    {
        GameObject screen = new GameObject("GameOver");
        screen.AddComponent<AudioSource>();
        GameOver script = screen.AddComponent<GameOver>();
        script.gameOverMusic = Asset<AudioClip>("game over music");
        script.guiSkin = Asset<GUISkin>("skin");
    }

    /// <summary>
    /// Missions sits on the rhino, the player. The host sets MadLevel.arguments and
    /// currentLevelName first, as the level-select screen would.
    /// </summary>
    public static void BuildMissions()
    {
        GameObject rhino = new GameObject("Rhino");
        rhino.AddComponent<Collider>();
        Missions script = rhino.AddComponent<Missions>();
        script.rhino = rhino.transform;
        script.cam = Add<Camera>("Camera");
        script.cam2 = Add<Camera>("CutsceneCamera");
        script.soliders = Objects("Soldier", 10);
        script.enemy = Objects("Enemy", 11);
        // The eleventh enemy starts inactive, so enemy lists are printed without index 10 until a
        // script turns it on.
        script.enemy[10].SetActive(false);
        script.enemy2 = Objects("SecondEnemy", 6);
        script.enemy3 = Objects("ThirdEnemy", 6);
        script.setpower = Objects("PowerIcon", 10);
        script.Canvases = Many<Canvas>("Canvas", 10);
        script.targettext = Objects("TargetText", 3);
        script.arowLoc = Objects("Arrow", 9);
        // Arrows stand 100 apart along x, from 100 for index 0 to 900 for index 8.
        for (int i = 0; i < 9; i++)
        {
            script.arowLoc[i].transform.position = new Vector3(100f * (i + 1), 0f, 0f);
        }
        script.scoretext = Add<Text>("ScoreText");
        script.timetext = Add<Text>("TimeText");
        script.german = Add<Animation>("German").gameObject;
        script.joysticks = new GameObject("Joysticks");
        script.ragdoll = Host.Prefab("ragdoll");
        script.body22 = new GameObject("Body");
        script.walls = Objects("Wall", 4);
        GameObject gate = new GameObject("Gate");
        // The gate stands on layer 10; the mission job touches it and reads the gate, walls and
        // enemies afterwards.
        gate.layer = 10;
        gate.AddComponent<Collider>();
    }

    static void MakeCheckPoint(string name, Vector3 position)
    {
        GameObject point = new GameObject(name);
        point.transform.position = position;
        point.AddComponent<Collider>();
        point.AddComponent<AudioSource>();
        // Each checkpoint gets its own AudioSource, which the level job reads for the checkpoint
        // sound.
        point.AddComponent<CheckPoint>().CheckPointSound = Asset<AudioClip>("checkpoint");
        Child(point, "Marker").AddComponent<Renderer>();
    }

    /// <summary>
    /// The enemy's own object is its EnemyPlayer, on the given layer; its model and its EnemyField
    /// are children.
    /// </summary>
    static Enemy MakeEnemy(string name, int layer, Vector3 position)
    {
        GameObject body = new GameObject(name);
        body.layer = layer;
        body.transform.position = position;
        body.AddComponent<Collider>();
        body.AddComponent<AudioSource>();
        body.AddComponent<Animation>();
        Enemy enemy = body.AddComponent<Enemy>();
        enemy.Health = 100f;
        enemy.MaxHeath = 100f;
        // The enemy's own object serves as its EnemyPlayer and target2, while the Model and
        // EnemyField children are made below.
        enemy.EnemyPlayer = body;
        enemy.Objectwithanim = Child(body, "Model");
        enemy.target2 = body.transform;
        enemy.idleAnimation = Asset<AnimationClip>("idle");
        enemy.runAnimation = Asset<AnimationClip>("run");
        enemy.attackAnimation = Asset<AnimationClip>("attack");
        enemy.dieAnimation = Asset<AnimationClip>("die");
        enemy.sound_fail = Asset<AudioClip>("enemy fail");
        enemy.soundScreeming = Asset<AudioClip>("scream");
        // The field is a child with its own Collider and script, so the jobs can send trigger
        // contacts to it apart from the body.
        GameObject field = Child(body, "EnemyField");
        field.AddComponent<Collider>();
        field.AddComponent<EnemyField>();
        return enemy;
    }

    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Names each object by the base name and its index, for example Canvas0 to Canvas8 for a count
    /// of 9.
    /// </summary>
    static T[] Many<T>(string name, int count) where T : Component, new()
    {
        T[] all = new T[count];
        for (int i = 0; i < count; i++)
        {
            all[i] = Add<T>(name + i);
        }
        return all;
    }

    static GameObject[] Objects(string name, int count)
    {
        GameObject[] all = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            all[i] = new GameObject(name + i);
        }
        return all;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Only the name is set, so the jobs can tell placeholder clips, sprites and skins apart by
    /// name.
    /// </summary>
    static T Asset<T>(string name) where T : Object, new()
    {
        T asset = new T();
        asset.name = name;
        return asset;
    }
}
