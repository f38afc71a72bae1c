/*
 * Runs a mission-based level in a single scene. Start reads the current mission key from
 * PlayerPrefs, hides every mission object, and then turns on the animals, gameplay objects, target
 * labels and image for that mission. OnTriggerEnter clears one catch flag per physics layer. Each
 * frame, Update turns cleared flags into target counts for the current mission, sets the flags
 * back, refreshes the health, fuel and score displays, and checks the mission goal. A win stores
 * the next mission key and reloads the scene after half a second, so Start then builds the next
 * mission. Running out of health or fuel sets levelDecsion to 0, which shows the fail screen once.
 * Score flows through UpdateScr into prevScore and the TotalScore preference, and the static
 * fields expose settings and health values through the class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

/// <summary>
/// Expects an AudioSource on the same GameObject, because the win, fail and bonus sounds all fetch
/// it with GetComponent and share that one source.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public string BonusesName = "Coins";
    public bool EnableLives = true;
    public int StartAmountOfLives = 3;

    public  int PlayerStartHealth = 100;
    public  int PlayerMaxHealth = 100;

    public float timebomb = 50;
    private bl_MiniMap bMap;
    private bool levelfailed;
    private string LevelName = string.Empty;

    public bool isBusy;

    public Text Screentext;
    public UnityEngine.UI.Text CongLevelscore;
    public UnityEngine.UI.Text LevelscorePause;
    public UnityEngine.UI.Text pauseTotalscoretext;
    public UnityEngine.UI.Text faillevelscoretext;
    public UnityEngine.UI.Text CongTotalscore;
    public UnityEngine.UI.Text Failtotalscore;
    /// <summary>
    /// Counter and goal labels indexed by mission. Start hides indices 0 to 22, and each mission
    /// turns on its own: M1 uses 0 and 15, M3 uses 2, 3 and 17, and M8 uses 12 to 14 and 22.
    /// </summary>
    public UnityEngine.UI.Text[] targettext;

    public static int score;
    public Alignment scoreAlignment;
    public bool EnableScoreText;
    public float rightOffset = 0;
    public float bottomOffset = 0;

    public bool EnableBonuses = false;
    public static int bonuses;
    public bool EnableBonusesPicture = false;
    public Texture2D BonusesPicture;
    public Alignment bonusesAlignment;

    public bool EnableTransferToNextLevelByScore = false;
    public int NecessaryScore;
    public bool ShowNecessaryScore;
    public bool DeleteScoreAfterLevel = false;

    public bool EnableTransferToNextLevelByBonuses = false;
    public int NecessaryAmountOfBonuses;
    public bool ShowNecessaryAmountOfBonuses;
    public bool DeleteBonusesAfterLevel = false;
    private bool completed = false;

    public bool IncludeZeroLife = false;
    public bool EachLevelTheSameAmountOfLives;
    public bool ShowAmountOfLives = false;
    public Alignment LivesAlignment;

    public bool EnableLifePicture = false;
    public Texture2D LifePicture;
    /// <summary>
    /// Seconds of fuel left. Start sets it to 150, Update subtracts frame time and sizes the fuel
    /// bar against 150, and Updatehealths adds seconds to it.
    /// </summary>
    private float timeRemaining;
    /// <summary>
    /// Start copies timeRemaining into this before timeRemaining is given 150. Update uses it only
    /// to derive timeConsumed.
    /// </summary>
    public float totalTime;
    /// <summary>
    /// fuel shows timeRemaining / 150 and bar shows PlayerHealth / 100, so 75 seconds fill half the
    /// fuel bar and a health of 50 fills half the health bar.
    /// </summary>
    public UnityEngine.UI.Scrollbar fuel;
    public UnityEngine.UI.Scrollbar bar;
    private float timeConsumed;
    public float slowtimeallowed;

    public bool EnableHealthPictures;
    public Texture2D HealthPicture;
    public Vector2 HealthPictureSize;

    public AudioClip CollectingBonusSound;

    public bool EnableGameObjectInActiveCheckPoint = false;
    public string GameObjectName;

    public string MenuScene;
    public string[] LevelScenes;
    public string GameOverScene;
    public int scorePoints;//global variable to hold the playerprefs score points
    public int prevScore;//to update previous score in game
    public int levelScore;

    private Rect scoreR;
    private string scoreT;
    private Rect bonusesR;

    private bool onceLoad;
    private Rect livesR;
    public static string unisc;

    /// <summary>
    /// Static copies that keep their values across scene reloads within a run. Awake and Start fill
    /// them from the instance fields, and Update reads playerH for its death and low-health checks.
    /// </summary>
    public static int playerH;
    public static int playerMH;
    public static Transform last_CP;
    public static bool enableGOinCP;
    public static string GOinCPName;

    private PlayerController playercon;
    public GameObject backgroundeffect;
    public GameObject cfpp;
    public GameObject[] gameplayobj;

    public GameObject OurPlayer;
    public static string main_menu;

    /// <summary>
    /// targets, targets1 and targets2 count the first, second and third goal of the current
    /// mission. They are reset to 0 whenever a mission is set up and are shown on that mission's
    /// targettext entries.
    /// </summary>
    public int targets;
    public int targets1;
    public int targets2;
    public int totaltargets;
    public GameObject target;
    public GameObject[] Images;

    /// <summary>
    /// Catch flags: true means nothing is pending. OnTriggerEnter sets one to false by layer, and
    /// Update counts a false flag for the current mission and sets it back to true.
    /// </summary>
    [HideInInspector]
    public bool bikni; [HideInInspector]
    public bool female; [HideInInspector]
    public bool officer; [HideInInspector]
    public bool human; [HideInInspector]
    public bool prisoner; [HideInInspector]
    public bool news; [HideInInspector]
    public bool fish; [HideInInspector]
    public bool yatch; [HideInInspector]
    public bool boat; [HideInInspector]
    public bool shark;

    /// <summary>
    /// Health is shown on bar as a fraction of 100. Updatehealth and Updatehealthrs both change it,
    /// but only Updatehealthrs also copies it into playerH.
    /// </summary>
    public int PlayerHealth;
    public GameObject blodParticles;
    public GameObject BloodParticle;

    /// <summary>
    /// Cam1 is the play view. Cam2 orbits OurPlayer in Update while enabled, and the win and fail
    /// coroutines switch to it.
    /// </summary>
    public Camera Cam1;
    public Camera Cam2;
    /// <summary>
    /// Score earned since this scene loaded. These fields are private, so they start at 0 on every
    /// reload, while prevScore carries the saved total.
    /// </summary>
    private int pausescore;
    private int congscore;
    private int failscore;
    private int s2;
    private int s3;
    private int s1;
    private int s4;
    public AudioClip soundwin;
    public AudioClip soundfail;
    /// <summary>
    /// Canvases are indexed by use: 0 is shown by ShowFailScreen, 1 by ShowWinScreen and Play_WIN,
    /// 3 is left on by Start, 4 comes from startM1, 5 is the low health or fuel warning, 6 comes
    /// from house, 7 from startM2 and 8 from house2.
    /// </summary>
    public Canvas[] Canvases;
    private bool soundPlayed = false;
    public GameObject[] WildAnimal;
    /// <summary>
    /// Start sets this to -1. Update sets it to 0 when health or fuel runs out, which starts the
    /// fail screen once, and starts ShowWinScreen on every frame it equals 1.
    /// </summary>
    public int levelDecsion;
    /// <summary>
    /// Mirrors the Missionrs preference, "M1" to "M9". Each win writes the next key to the
    /// preference first and then reads it back into this field.
    /// </summary>
    public string curMissions;

    public GameObject questSystem;

    /// <summary>
    /// This field initialiser runs on every scene load, so each mission sees false on its first
    /// frame after the reload.
    /// </summary>
    bool setupToggle = false;

    /// <summary>
    /// Awake runs before any Start in the scene, so these statics are already set by the time any
    /// Start reads them.
    /// </summary>
    private void Awake()
    {
        enableGOinCP = EnableGameObjectInActiveCheckPoint;
        GOinCPName = GameObjectName;
        main_menu = MenuScene;
    }

    /// <summary>
    /// Adds amount to the first goal counter. Update calls it with 1 for each counted catch, and a
    /// negative amount would lower the count.
    /// </summary>
    public void UpdateTarget(int amount)
    {
        this.targets = this.targets + amount;
    }

    /// <summary>
    /// Works like UpdateTarget for the second counter, which the goal checks of M3, M4, M5, M7 and
    /// M8 read.
    /// </summary>
    public void UpdateTarget1(int amount)
    {
        this.targets1 = this.targets1 + amount;
    }

    /// <summary>
    /// Third counter, read by the goal checks of M5, M7 and M8.
    /// </summary>
    public void UpdateTarget2(int amount)
    {
        this.targets2 = this.targets2 + amount;

    }


    /// <summary>
    /// Subtracts damage and resizes the bar. For example, 100 health and 30 damage give 70 and a
    /// bar of 0.7. playerH is left as it is, and Update's death and warning checks read playerH.
    /// </summary>
    public void Updatehealth(int damage)
    {

        this.PlayerHealth = this.PlayerHealth - damage;
        bar.size = PlayerHealth / 100f;
    }
    /// <summary>
    /// Adds seconds to timeRemaining. For example, 20 added to 100 seconds left gives 120 and a
    /// fuel bar of 0.8 on the next Update. A negative value drains the timer and can end the level
    /// through the time check.
    /// </summary>
    public void Updatehealths(float seconds)
    {

        this.timeRemaining = this.timeRemaining + seconds;

    }
    /// <summary>
    /// Adds health, then copies the result into playerH so Update's checks see it. For example, 60
    /// plus 25 gives 85 and a bar of 0.85. Nothing here limits the result to PlayerMaxHealth.
    /// </summary>
    public void Updatehealthrs(int health)
    {

        this.PlayerHealth = this.PlayerHealth + health;

        playerH = PlayerHealth;
        bar.size = PlayerHealth / 100f;
    }



    /// <summary>
    /// Runs once per scene load, and every win or fail reloads the scene, so each mission attempt
    /// begins here. The flags must be true before Update runs, the hide loops must run before the
    /// mission branch, and TotalScore must be loaded before each branch writes it back.
    /// </summary>
    void Start()
    {
        cfpp.SetActive(false);

        // Needs a bl_MiniMap in the scene. Without one, FindObjectOfType returns null and the next
        // line throws.
        bMap = FindObjectOfType(typeof(bl_MiniMap)) as bl_MiniMap;
        bMap.m_Target = GameObject.FindGameObjectWithTag("Player");
        levelfailed = false;
        Screen.orientation = ScreenOrientation.LandscapeRight;
        // Time.timeScale is global and keeps its value across scene loads, and the win and fail
        // screens leave it at 0, so it is set back to 1 here.
        Time.timeScale = 1.0f;
        levelDecsion = -1;
        curMissions = PlayerPrefs.GetString("Missionrs");

        {
            // The hide loop below disables Canvases[4] again, so it shows only once startM1
            // enables it.
            Canvases[4].enabled = true;
        }



        // A missing or empty key starts the player at M1.
        if (string.IsNullOrEmpty(curMissions))
        {
            PlayerPrefs.SetString("Missionrs", "M1");
            curMissions = PlayerPrefs.GetString("Missionrs");
        }
        questSystem.SetActive(true);
        cfpp.SetActive(true);
        // Every flag must start true. A false flag means an uncounted catch, so any flag left
        // false would score a target on the first frame.
        this.bikni = true;
        this.female = true;
        this.officer = true;
        this.human = true;
        this.prisoner = true;
        this.news = true;
        this.fish = true;
        this.yatch = true;
        this.boat = true;
        this.shark = true;
        this.Cam1.enabled = true;
        this.Cam2.enabled = false;
        playercon = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        // timeRemaining still holds its default of 0 here. The fuel bar is resized to
        // timeRemaining / 150 on the first Update.
        fuel.size = timeRemaining;
        bar.size = PlayerHealth;
        // Replaces the raw PlayerHealth just written with PlayerHealth / 100, so 100 health shows
        // a full bar.
        SetHealth();
        playerH = PlayerHealth;
        totaltargets = targets;
        // The order of these two lines decides what timeConsumed counts from, because totalTime
        // takes timeRemaining before the 150 is assigned.
        totalTime = timeRemaining;
        timeRemaining = 150;
        scorePoints = prevScore;
        Setscore();
        // Replaces the copy of PlayerHealth taken above, so the death check starts from
        // PlayerStartHealth.
        playerH = this.PlayerStartHealth;
        playerMH = this.PlayerMaxHealth;
        // lives is static, so this resets it on every load, including each mission change.
        lives = StartAmountOfLives;
        // scorePoints copies the saved total once it is loaded, so the missions below write it
        // back unchanged.
        prevScore = PlayerPrefs.GetInt("TotalScore");
        scorePoints = prevScore;
        print("mScore :" + prevScore);
        // These loop bounds are fixed: WildAnimal needs at least 28 entries, Canvases 8,
        // targettext 23, Images 8 and gameplayobj 19, or Start throws before any mission is set
        // up. house2 and the M9 image need Canvases[8] and Images[8] as well.
        for (s1 = 0; s1 < 28; s1++)
        {

            WildAnimal[s1].SetActive(false);
        }
        for (int i = 0; i < 8; i++)
        {
            Canvases[i].enabled = false;

        }
        for (int i = 0; i < 23; i++)
        {
            targettext[i].enabled = false;
        }

        for (int i = 0; i < 8; i++)
        {
            Images[i].SetActive(false);

        }
        for (int i = 0; i < 19; i++)
        {
            gameplayobj[i].SetActive(false);

        }
        // Canvases[3] is the only canvas the hide loop leaves on for every mission.
        Canvases[3].enabled = true;

            // Each branch turns on only its own animals, gameplay objects, labels and image,
            // zeroes the counters and writes TotalScore back unchanged. Update's setup block
            // repeats this work on the first frame for M2, M4, M6, M7 and M9. M1, M3, M5 and M8
            // rely on this branch alone, because setupToggle starts false.
            if (curMissions == "M1")
        {


            targettext[0].enabled = true;
            targettext[15].enabled = true;
            WildAnimal[7].SetActive(true);
            WildAnimal[8].SetActive(true);
            WildAnimal[9].SetActive(true);
            WildAnimal[10].SetActive(true);
            WildAnimal[11].SetActive(true);
            WildAnimal[19].SetActive(true);
            WildAnimal[18].SetActive(true);
            gameplayobj[7].SetActive(true);
            gameplayobj[8].SetActive(true);
            gameplayobj[9].SetActive(true);
            gameplayobj[10].SetActive(true);
            gameplayobj[11].SetActive(true);

            // startM1 waits three seconds of scaled time, which only finishes because timeScale
            // was just set to 1.
            StartCoroutine(startM1());
            Images[0].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        else if (curMissions == "M2")
        {

            WildAnimal[0].SetActive(true);
            WildAnimal[3].SetActive(true);
            WildAnimal[4].SetActive(true);
            WildAnimal[5].SetActive(true);
            WildAnimal[6].SetActive(true);
            WildAnimal[19].SetActive(true);
            WildAnimal[18].SetActive(true);

            gameplayobj[2].SetActive(true);
            gameplayobj[3].SetActive(true);
            gameplayobj[4].SetActive(true);
            gameplayobj[5].SetActive(true);
            gameplayobj[6].SetActive(true);
            targettext[1].enabled = true;
            targettext[16].enabled = true;
            Cam2.enabled = false;
            Cam1.enabled = true;
            StartCoroutine(startM1());
            Images[1].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            questSystem.SetActive(true);
            cfpp.SetActive(true);

            PlayerPrefs.SetInt("TotalScore", scorePoints);

        }
        else if (curMissions == "M3")
        {
            // M3 turns on both the M1 and M2 sets. This branch starts no startM1 and Update skips
            // M3 setup on a fresh load, so Canvases[4] stays hidden.
            WildAnimal[0].SetActive(true);
            WildAnimal[3].SetActive(true);
            WildAnimal[4].SetActive(true);
            WildAnimal[5].SetActive(true);
            WildAnimal[6].SetActive(true);
            WildAnimal[19].SetActive(true);
            WildAnimal[18].SetActive(true);
            WildAnimal[7].SetActive(true);
            WildAnimal[8].SetActive(true);
            WildAnimal[9].SetActive(true);
            WildAnimal[10].SetActive(true);
            WildAnimal[11].SetActive(true);
            gameplayobj[7].SetActive(true);
            gameplayobj[8].SetActive(true);
            gameplayobj[9].SetActive(true);
            gameplayobj[10].SetActive(true);
            gameplayobj[11].SetActive(true);

            gameplayobj[2].SetActive(true);
            gameplayobj[3].SetActive(true);
            gameplayobj[4].SetActive(true);
            gameplayobj[5].SetActive(true);
            gameplayobj[6].SetActive(true);

            Images[2].SetActive(true);
            Images[1].SetActive(false);
            targettext[2].enabled = true;
            targettext[3].enabled = true;
            targettext[17].enabled = true;
            targettext[16].enabled = false;
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        else if (curMissions == "M4")
        {
            StartCoroutine(startM1());
            Images[3].SetActive(true);
            targettext[4].enabled = true;
            targettext[5].enabled = true;
            targettext[18].enabled = true;

            WildAnimal[1].SetActive(true);
            WildAnimal[2].SetActive(true);
            WildAnimal[12].SetActive(true);
            WildAnimal[13].SetActive(true);
            WildAnimal[14].SetActive(true);
            gameplayobj[1].SetActive(true);
            gameplayobj[0].SetActive(true);
            gameplayobj[12].SetActive(true);
            gameplayobj[13].SetActive(true);
            gameplayobj[14].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        else if (curMissions == "M5")
        {

            targettext[6].enabled = true;
            targettext[7].enabled = true;
            targettext[8].enabled = true;
            targettext[19].enabled = true;
            StartCoroutine(startM1());
            Images[4].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            WildAnimal[1].SetActive(true);
            WildAnimal[2].SetActive(true);
            WildAnimal[12].SetActive(true);
            WildAnimal[13].SetActive(true);
            WildAnimal[14].SetActive(true);
            WildAnimal[15].SetActive(true);
            WildAnimal[16].SetActive(true);
            WildAnimal[17].SetActive(true);

            gameplayobj[1].SetActive(true);
            gameplayobj[0].SetActive(true);
            gameplayobj[12].SetActive(true);
            gameplayobj[13].SetActive(true);
            gameplayobj[14].SetActive(true);
            gameplayobj[15].SetActive(true);
            gameplayobj[16].SetActive(true);
            gameplayobj[17].SetActive(true);
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        else if (curMissions == "M6")
        {
            targettext[20].enabled = true;
            StartCoroutine(startM1());
            Images[5].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            WildAnimal[2].SetActive(true);
            WildAnimal[13].SetActive(true);
            WildAnimal[15].SetActive(true);
            WildAnimal[17].SetActive(true);
            WildAnimal[5].SetActive(true);
            WildAnimal[6].SetActive(true);
            WildAnimal[19].SetActive(true);
            WildAnimal[18].SetActive(true);
            WildAnimal[7].SetActive(true);
            WildAnimal[8].SetActive(true);

            // M6 is the only mission that turns on WildAnimal[20] and gameplayobj[18].
            WildAnimal[20].SetActive(true);
            gameplayobj[18].SetActive(true);
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        else if (curMissions == "M7")
        {
            StartCoroutine(startM1());
            Images[6].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;


            // Turns on WildAnimal 0 to 17 and leaves 18 and above hidden.
            for (s1 = 0; s1 < 18; s1++)
            {

                WildAnimal[s1].SetActive(true);
            }



            gameplayobj[7].SetActive(true);
            gameplayobj[8].SetActive(true);
            gameplayobj[9].SetActive(true);
            gameplayobj[10].SetActive(true);
            gameplayobj[11].SetActive(true);

            gameplayobj[2].SetActive(true);
            gameplayobj[3].SetActive(true);
            gameplayobj[4].SetActive(true);
            gameplayobj[5].SetActive(true);
            gameplayobj[6].SetActive(true);
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        else if (curMissions == "M8")
        {
            StartCoroutine(startM1());
            Images[7].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            for (s1 = 0; s1 < 18; s1++)
            {

                WildAnimal[s1].SetActive(true);
            }
            gameplayobj[7].SetActive(true);
            gameplayobj[8].SetActive(true);
            gameplayobj[9].SetActive(true);
            gameplayobj[10].SetActive(true);
            gameplayobj[11].SetActive(true);

            gameplayobj[2].SetActive(true);
            gameplayobj[3].SetActive(true);
            gameplayobj[4].SetActive(true);
            gameplayobj[5].SetActive(true);
            gameplayobj[6].SetActive(true);
            targettext[22].enabled = true;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        
      else if (curMissions == "M9")
        {

            // Only the image is turned on here. The M9 animals come from Update's M9 block on the
            // first frame, which also starts startM2.
            StartCoroutine(startM1());
            Images[8].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        
    }



    /// <summary>
    /// Update calls this every frame. The four total labels show prevScore, and the three level
    /// labels show their own tallies, which stay equal because UpdateScr adds the same amount to
    /// each.
    /// </summary>
    public void Setscore()
    {

        Screentext.text = (prevScore).ToString();
        pauseTotalscoretext.text = (prevScore).ToString();
        CongTotalscore.text = (prevScore).ToString();
        Failtotalscore.text = (prevScore).ToString();
        LevelscorePause.text = (pausescore).ToString();
        faillevelscoretext.text = (failscore).ToString();
        CongLevelscore.text = (congscore).ToString();
    }
    public void SetHealth()
    {
        // For example, a health of 45 gives a bar size of 0.45.
        bar.size = (PlayerHealth) / 100f;
    }
    /// <summary>
    /// Marks the current MadLevelManager level as completed, saves scorePoints as TotalScore and
    /// then sets completed.
    /// </summary>
    private void MarkLevelCompleted()
    {
        //Set this level as completed (will unlock next one)
        MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
        PlayerPrefs.SetInt("TotalScore", scorePoints);


        completed = true;
    }
    /// <summary>
    /// For example, with prevScore 400 and scr 50, TotalScore becomes 450, prevScore and
    /// scorePoints become 450, and each of the three level tallies grows by 50. A negative scr
    /// subtracts in the same way.
    /// </summary>
    public void UpdateScr(int scr)
    {

        // The preference is written from prevScore before prevScore changes, so the saved total
        // and the in-memory total match after the call.
        PlayerPrefs.SetInt("TotalScore", this.prevScore + scr);
        this.pausescore = this.pausescore + scr;
        this.congscore = congscore + scr;
        this.failscore = failscore + scr;
        this.prevScore = this.prevScore + scr;
        this.scorePoints = prevScore;
        print("Score :" + congscore);
    }
    /// <summary>
    /// The one-second wait runs on scaled time, so it does not finish if time is already stopped.
    /// Update starts a new copy on every frame that levelDecsion equals 1.
    /// </summary>
    IEnumerator ShowWinScreen()
    {
        Cam1.enabled = false;
        Cam2.enabled = true;
        yield return new WaitForSeconds(1);

        Canvases[1].enabled = true;
        Time.timeScale = 0.0f;

    }
    /// <summary>
    /// Same as ShowWinScreen but with a three-second wait and Canvases[0]. levelfailed in Update
    /// makes sure only one copy starts.
    /// </summary>
    IEnumerator ShowFailScreen()
    {
        Cam1.enabled = false;
        Cam2.enabled = true;
        yield return new WaitForSeconds(3);
        Canvases[0].enabled = true;
        Time.timeScale = 0.0f;
    }
    /// <summary>
    /// Stores the score plus a 1000 bonus under "TScore". For example, a score of 250 saves 1250.
    /// It then shows the win canvas, stops the game clock and plays the win sound at full volume.
    /// </summary>
    void Play_WIN()
    {
        PlayerPrefs.SetInt("TScore", prevScore + 1000);

        Canvases[1].enabled = true;
        Time.timeScale = 0.0f;

        // Stop clears isPlaying, so the clip swap below follows directly.
        GetComponent<AudioSource>().Stop();
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = soundwin;
            GetComponent<AudioSource>().volume = 1.0f;
            GetComponent<AudioSource>().Play();
            // Starting the coroutine by name needs waitSeconds to stay a coroutine on this class.
            StartCoroutine("waitSeconds");

        }
        // The current scene is reloaded after the delay, in real time since time is stopped, and
        // Start then picks up the next mission from PlayerPrefs.
        StartCoroutine(Play_WINInvoke());
    }
    IEnumerator Play_WINInvoke()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    /// <summary>
    /// Reloads the scene without changing Missionrs, so Start rebuilds the same mission. LoadScene
    /// completes on the next frame, after the fail clip starts and waitSeconds begins.
    /// </summary>
    void Play_FAil()
    {
        GetComponent<AudioSource>().Stop();
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = soundfail;
            GetComponent<AudioSource>().volume = 1.0f;
            GetComponent<AudioSource>().Play();
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            StartCoroutine("waitSeconds");
        }
    }
    /// <summary>
    /// Keeps soundPlayed true for two seconds of scaled time. While Play_WIN has time stopped, the
    /// reset waits until time runs again.
    /// </summary>
    IEnumerator waitSeconds()
    {
        soundPlayed = true;
        yield return new WaitForSeconds(2);
        soundPlayed = false;
    }

    /// <summary>
    /// Shows Canvases[4], then after three scaled seconds restores the time scale and gives the
    /// view back to Cam1. Canvases[4] is not hidden again here.
    /// </summary>
    IEnumerator startM1()
    {
        Canvases[4].enabled = true;
        yield return new WaitForSeconds(3);
        Time.timeScale = 1f;
        Cam2.enabled = false;
        Cam1.enabled = true;
    }
    void StartM1Invoke()
    {
    }
    IEnumerator house()
    {
        // Shows Canvases[6] for five scaled seconds. house2 does the same with Canvases[8].
        Canvases[6].enabled = true;
        yield return new WaitForSeconds(5);
        Canvases[6].enabled = false;
    }

   
    IEnumerator house2()
    {
        Canvases[8].enabled = true;
        yield return new WaitForSeconds(5);
        Canvases[8].enabled = false;
    }   IEnumerator startM2()
    {
        // Works like startM1 for M9, but uses Canvases[7] and hides it again after the
        // three-second wait.
        Canvases[7].enabled = true;
        yield return new WaitForSeconds(3);
        Cam2.enabled = false;
        Cam1.enabled = true;
        Canvases[7].enabled = false;
        Time.timeScale = 1f;
    }


    /// <summary>
    /// Runs every frame even while timeScale is 0, so the mission blocks keep refreshing behind the
    /// win and fail screens. Only the steps that use deltaTime freeze.
    /// </summary>
    void Update()
    {

        if (Cam2.enabled == true)
        {
            Cam2.transform.LookAt(OurPlayer.transform.position);
            // Orbits at 5 degrees per second of scaled time around the world up axis, so the orbit
            // stops while the game is paused.
            Cam2.transform.RotateAround(OurPlayer.transform.position, new Vector3(0f, 1f, 0f), (Time.deltaTime) * 5f);

        }
        //*************************************************verification of level desicion
        if (levelDecsion == 1)
        {
            StartCoroutine(ShowWinScreen());
        }
        // levelfailed lets the fail screen start only once, even though levelDecsion stays 0 on
        // every later frame.
        if (levelDecsion == 0 && !levelfailed)
        {
            StartCoroutine(ShowFailScreen());
            levelfailed = true;
        }
        SetHealth();
        bar.size = (PlayerHealth / 100f);
        Setscore();

        // While playerH stays at or below 0, Die is sent to the Player-tagged object every frame.
        if (playerH <= 0)
        {
            GameObject.FindGameObjectWithTag("Player").SendMessage("Die");
            levelDecsion = 0;

        }
        // The warning shows for health 16 to 20 and hides above 20. At 15 or below it keeps
        // whatever state it had.
        if (playerH <= 20 && playerH > 15)
        {
            Canvases[5].enabled = true;
        }
        else if (playerH > 20)
        {
            Canvases[5].enabled = false;
        }
        // Counting stops at the first frame that reaches 0, so the value can end slightly below
        // zero. For example, 0.01 left minus a 0.016 frame gives -0.006.
        if (timeRemaining > 0)
        {
            timeRemaining -= Time.deltaTime;
            fuel.size = (timeRemaining / 150);

        }

        // Because totalTime was copied before the 150 was assigned, this measures from that
        // earlier value rather than from 150.
        timeConsumed = (totalTime - timeRemaining);

        // This shares Canvases[5] with the health warning and runs after it. With health at 18 and
        // 100 seconds left, the health check turns the warning on and this check turns it off
        // again.
        if (timeRemaining <= 15 && timeRemaining > 10)
        {
            Canvases[5].enabled = true;
        }
        else if (timeRemaining > 15)
        {
            Canvases[5].enabled = false;
        }
        // Like the death check, this sets levelDecsion to 0 and leads to the single fail screen.
        if (timeRemaining <= 0)
        {
            levelDecsion = 0;
        }
        //*************************************************verification of missions
        if (curMissions == "M1")
        {
            // The labels are turned on again every frame. The M2 to M8 blocks hide the previous
            // mission's goal label, for example M2 hides targettext[15].
            targettext[0].enabled = true;
            targettext[0].text = (targets).ToString();
            targettext[15].enabled = true;
            // M1 rebuilds only when setupToggle is true. Start leaves it false, so a fresh M1 uses
            // the objects Start enabled and skips this block.
            if (setupToggle)
            {
                // Only the lengths of these arrays are read. The loops turn on WildAnimal 0 to 6
                // and gameplayobj 0 to 4 by position.
                int[] gameplayobjs = { 7, 8, 9, 10, 11, 18, 19};
                int[] gameplayobjs1 = { 7,8,9,10,11};
                for (int i = 0; i < gameplayobjs.Length; i++)
                {            

                    WildAnimal[i].SetActive(true);
                }
                for (int j = 0; j < gameplayobjs1.Length; j++)
                {
                    gameplayobj[j].SetActive(true);
                }
                targets=0;
                targets1=0;
                targets2=0;
                questSystem.SetActive(true);
                cfpp.SetActive(true);
                setupToggle = false;
            }
            // A cleared flag adds one and is set back. Two layer-14 entries before this frame
            // still add only 1.
            if (!fish)
            {
                UpdateTarget(1);
                fish = true;
            }

            // Setting curMissions here lets the M2 block below run in this same frame, during the
            // half second before the reload.
            if (curMissions == "M1" && targets >= 3)
                {
                    PlayerPrefs.SetInt("TotalScore", scorePoints);

                    Play_WIN();
                    PlayerPrefs.SetString("Missionrs", "M2");
                    curMissions = PlayerPrefs.GetString("Missionrs");


                }
            
        }
        //********************************************************
        if (curMissions == "M2")
        {
            Images[1].SetActive(true);

            Images[0].SetActive(false);
            targettext[1].enabled = true;
            targettext[15].enabled = false;
            targettext[16].enabled = true;
            targettext[1].text = (targets).ToString();
            // setupToggle flips on every mission change, and each mission only rebuilds when it
            // finds the value the previous mission left. M2, M4, M6, M7 and M9 rebuild on false and set
            // true; M1, M3, M5 and M8 rebuild on true and set false.
            // Reordering missions or resetting setupToggle elsewhere breaks this alternation, and
            // a mission would then either skip its setup or run it again.
            if (!setupToggle)
            {
                WildAnimal[0].SetActive(true);
                WildAnimal[3].SetActive(true);
                WildAnimal[4].SetActive(true);
                WildAnimal[5].SetActive(true);
                WildAnimal[6].SetActive(true);
                WildAnimal[19].SetActive(true);
                WildAnimal[18].SetActive(true);
                gameplayobj[2].SetActive(true);
                gameplayobj[3].SetActive(true);
                gameplayobj[4].SetActive(true);
                gameplayobj[5].SetActive(true);
                gameplayobj[6].SetActive(true);
                StartCoroutine(startM1());
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                questSystem.SetActive(true);
                cfpp.SetActive(true);
                setupToggle = true;
            }

            // Any of the five people flags counts as one catch. If layers 16 and 18 are both
            // entered before this frame, targets rises by 1 and all five flags are reset.
            if (!(bikni) || !(female) || !(prisoner) || !(news) || !(officer))
            {
                UpdateTarget(1);
                bikni = true;
                female = true;
                prisoner = true;
                news = true;
                officer = true;
            }
            if (curMissions == "M2" && targets >= 3)
            {
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                Play_WIN();
                PlayerPrefs.SetString("Missionrs", "M3");
                curMissions = PlayerPrefs.GetString("Missionrs");
            }
        }
        //***********************************
        if (curMissions == "M3")
        {
            Images[2].SetActive(true);
            Images[1].SetActive(false);
            targettext[2].enabled = true;
            targettext[3].enabled = true;
            targettext[17].enabled = true;
            targettext[16].enabled = false;
            targettext[2].text = (targets).ToString();
            targettext[3].text = (targets1).ToString();
            if (setupToggle)
            {
                WildAnimal[0].SetActive(true);
                WildAnimal[3].SetActive(true);
                WildAnimal[4].SetActive(true);
                WildAnimal[5].SetActive(true);
                WildAnimal[6].SetActive(true);
                WildAnimal[19].SetActive(true);
                WildAnimal[18].SetActive(true);
                WildAnimal[7].SetActive(true);
                WildAnimal[8].SetActive(true);
                WildAnimal[9].SetActive(true);
                WildAnimal[10].SetActive(true);
                WildAnimal[11].SetActive(true);
                gameplayobj[2].SetActive(true);
                gameplayobj[3].SetActive(true);
                gameplayobj[4].SetActive(true);
                gameplayobj[5].SetActive(true);
                gameplayobj[6].SetActive(true);
                gameplayobj[7].SetActive(true);
                gameplayobj[8].SetActive(true);
                gameplayobj[9].SetActive(true);
                gameplayobj[10].SetActive(true);
                gameplayobj[11].SetActive(true);
                StartCoroutine(startM1());
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                questSystem.SetActive(true);
                cfpp.SetActive(true);
                setupToggle = false;
            }
            if (!fish)
            {
                UpdateTarget(1);
                fish = true;
            }
            if (!(bikni) || !(female) || !(prisoner) || !(news) || !(officer))
            {
                UpdateTarget1(1);
                bikni = true;
                female = true;
                prisoner = true;
                news = true;
                officer = true;
            }
            // M3 needs both counters at 3 or more. For example, 4 fish and 2 people is not yet a
            // win.
            if (curMissions == "M3" && (targets >= 3) && (targets1 >= 3))
            {
                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M4");
                curMissions = PlayerPrefs.GetString("Missionrs");
            }

        }
        //***********************************
        if (curMissions == "M4")
        {

            targettext[4].enabled = true;
            targettext[5].enabled = true;
            targettext[18].enabled = true;
            targettext[17].enabled = false;
            targettext[4].text = (targets).ToString();
            targettext[5].text = (targets1).ToString();
            Images[3].SetActive(true);
            Images[2].SetActive(false);
            if (!setupToggle)
            {
                WildAnimal[1].SetActive(true);
                WildAnimal[2].SetActive(true);
                WildAnimal[12].SetActive(true);
                WildAnimal[13].SetActive(true);
                WildAnimal[14].SetActive(true);
                gameplayobj[1].SetActive(true);
                gameplayobj[0].SetActive(true);
                gameplayobj[12].SetActive(true);
                gameplayobj[13].SetActive(true);
                gameplayobj[14].SetActive(true);

                StartCoroutine(startM1());

                targets = 0;
                targets1 = 0;
                targets2 = 0;
                questSystem.SetActive(true);
                cfpp.SetActive(true);

                setupToggle = true;
            }
            if (!human)
            {
                UpdateTarget(1);
                human = true;
            }
            if (!boat)
            {
                UpdateTarget1(1);
                boat = true;
            }

            // One catch of each kind is enough for M4.
            if (curMissions == "M4" && (targets >= 1) && (targets1 >= 1))
            {
                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M5");
                curMissions = PlayerPrefs.GetString("Missionrs");
            }


        }
        //***********************************
        if (curMissions == "M5")
        {
            targettext[6].enabled = true;
            targettext[7].enabled = true;
            targettext[8].enabled = true;
            targettext[19].enabled = true;
			targettext[18].enabled = false;
            targettext[6].text = (targets).ToString();
            targettext[7].text = (targets1).ToString();
            targettext[8].text = (targets2).ToString();
            Images[4].SetActive(true);
            Images[3].SetActive(false);

            if (setupToggle)
            {

                WildAnimal[1].SetActive(true);
                WildAnimal[2].SetActive(true);
                WildAnimal[12].SetActive(true);
                WildAnimal[13].SetActive(true);
                WildAnimal[14].SetActive(true);
                WildAnimal[15].SetActive(true);
                WildAnimal[16].SetActive(true);
                WildAnimal[17].SetActive(true);


                gameplayobj[1].SetActive(true);
                gameplayobj[0].SetActive(true);
                gameplayobj[12].SetActive(true);
                gameplayobj[13].SetActive(true);
                gameplayobj[14].SetActive(true);
                gameplayobj[15].SetActive(true);
                gameplayobj[16].SetActive(true);
                gameplayobj[17].SetActive(true);

                StartCoroutine(startM1());

                targets = 0;
                targets1 = 0;
                targets2 = 0;

                // Unlike the other setup blocks, this one does not activate questSystem.
                cfpp.SetActive(true);

                setupToggle = false;
            }

            if (!human)
            {
                UpdateTarget(1);
                human = true;
            }

            if (!boat)
            {
                UpdateTarget1(1);
                boat = true;
            }
            if (!yatch)
            {
                UpdateTarget2(1);
                yatch = true;
            }
            // M5 needs each of the three counters at 1 or more.
            if (curMissions == "M5" && (targets >= 1) && (targets1 >= 1) && (targets2 >= 1))
            {
                print("success");
                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M6");
                curMissions = PlayerPrefs.GetString("Missionrs");
            }


        }
        //***********************************
        if (curMissions == "M6")
        {
            // M6 turns on only the goal label targettext[20]; targets is not written to any label
            // in this block.
            targettext[20].enabled = true;
			targettext[19].enabled = false;
            Images[5].SetActive(true);
            Images[4].SetActive(false);

			
			if (!setupToggle)
            {

                WildAnimal[2].SetActive(true);
                WildAnimal[13].SetActive(true);
                WildAnimal[15].SetActive(true);
                WildAnimal[17].SetActive(true);
                WildAnimal[5].SetActive(true);
                WildAnimal[6].SetActive(true);
                WildAnimal[19].SetActive(true);
                WildAnimal[18].SetActive(true);
                WildAnimal[7].SetActive(true);
                WildAnimal[8].SetActive(true);
                WildAnimal[20].SetActive(true);
                gameplayobj[18].SetActive(true);

                StartCoroutine(startM1());

                targets = 0;
                targets1 = 0;
                targets2 = 0;
                questSystem.SetActive(true);
                cfpp.SetActive(true);
                setupToggle = true;
            }

            if (!shark)
            {
                UpdateTarget(1);
                shark = true;
            }

            // A single shark catch, from layer 20, wins M6.
            if (curMissions == "M6" && (targets >= 1))
            {
        

                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M7");
                curMissions = PlayerPrefs.GetString("Missionrs");
            }


        }
        //***********************************
        if (curMissions == "M7")
        {
            targettext[9].enabled = true;
            targettext[10].enabled = true;
            targettext[11].enabled = true;
            targettext[20].enabled = false;

            targettext[9].text = (targets).ToString();
            targettext[10].text = (targets1).ToString();
            targettext[11].text = (targets2).ToString();
            Images[6].SetActive(true);
            Images[5].SetActive(false);

            if (!setupToggle)
            {
                // M7 setup turns on WildAnimal 0 to 17 but no gameplay objects. Those come from
                // Start's M7 branch.
                for (int j = 0; j < 18; j++)
                {
                    WildAnimal[j].SetActive(true);
                }
                StartCoroutine(startM1());
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                questSystem.SetActive(true);
                cfpp.SetActive(true);
                setupToggle = true;
            }

            if (!fish)
            {
                UpdateTarget(1);
                fish = true;
            }
            if ((!(bikni) || !(female) || !(prisoner) || !(news) || !(officer)))
            {
                UpdateTarget1(1);
                bikni = true;
                female = true;
                prisoner = true;
                news = true;
                officer = true;
            }
            if (!boat)
            {
                UpdateTarget2(1);
                boat = true;
            }
            // M7 needs three of each kind: fish, people and boats.
            if (curMissions == "M7" && (targets >= 3) && (targets1 >= 3) && (targets2 >= 3))
            {
                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M8");
                curMissions = PlayerPrefs.GetString("Missionrs");
            }
        }
        //***********************************
        if (curMissions == "M8")
        {
            targettext[12].enabled = true;
            targettext[13].enabled = true;
            targettext[14].enabled = true;

            targettext[22].enabled = true;
            targettext[21].enabled = false;

            targettext[12].text = (targets).ToString();
            targettext[13].text = (targets1).ToString();
            targettext[14].text = (targets2).ToString();
            Images[7].SetActive(true);
            Images[6].SetActive(false);

            if (setupToggle)
            {

                for (int j = 0; j < 18; j++)
                {
                    WildAnimal[j].SetActive(true);
                }

                StartCoroutine(startM1());

                targets = 0;
                targets1 = 0;
                targets2 = 0;
                questSystem.SetActive(true);
                cfpp.SetActive(true);
                setupToggle = false;
            }

            if (!fish)
            {
                UpdateTarget(1);
                fish = true;
            }

            if (!human)
            {
                UpdateTarget1(1);
                human = true;
            }
            if (!yatch)
            {
                UpdateTarget2(1);
                yatch = true;
            }
            // M8 needs at least two each of fish, humans and yachts.
            if (curMissions == "M8" && (targets >= 2) && (targets1 >= 2) && (targets2 >= 2))
            {
                Play_WIN();
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M9");
                curMissions = PlayerPrefs.GetString("Missionrs");
            }


        }
        //***********************************
        if(curMissions == "M9")
        {
            // This block only sets the scene up. It reads no flags and has no goal check.
            Images[8].SetActive(true);
            Images[7].SetActive(false);

            if (!setupToggle)
            {

                for (int j = 0; j < 18; j++)
                {
                    WildAnimal[j].SetActive(true);
                }
                // startM2 shows Canvases[7] rather than the Canvases[4] used by the other
                // missions.
                StartCoroutine(startM2());
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                questSystem.SetActive(true);
                cfpp.SetActive(true);

                setupToggle = true;
            }

        }
    }
    /// <summary>
    /// Static, so the value survives scene reloads until Start resets it.
    /// </summary>
    public static int lives = 3;

    /// <summary>
    /// Clears the catch flags by physics layer. Update turns them into target counts. Start sets
    /// every flag to true so nothing counts before the first trigger. Layers 14 to 23 are the only
    /// ones handled, and any other layer is ignored.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        // A collider has a single layer, so each call clears at most one flag.
        if (collision.gameObject.layer == 14)
        {
            fish = false;
        }
        if (collision.gameObject.layer == 15)
        {
            human = false;
        }
        if (collision.gameObject.layer == 16)
        {
            bikni = false;
        }
        if (collision.gameObject.layer == 17)
        {
            female = false;
        }
        if (collision.gameObject.layer == 18)
        {
            officer = false;
        }
        if (collision.gameObject.layer == 21)
        {
            news = false;
        }
        if (collision.gameObject.layer == 19)
        {
            prisoner = false;
        }
        if (collision.gameObject.layer == 22)
        {
            yatch = false;
        }
        if (collision.gameObject.layer == 23)
        {
            boat = false;
        }
        if (collision.gameObject.layer == 20)
        {
            shark = false;
        }
    }



    #region BonusFunctions

    /// <summary>
    /// Call this method when the player found the bonus
    /// </summary>
    public void BonusCollected()
    {
        // Swaps the clip on the shared AudioSource, which cuts off any win or fail sound already
        // playing.
        GetComponent<AudioSource>().clip = CollectingBonusSound;
        GetComponent<AudioSource>().Play();
    }

    #endregion
}
