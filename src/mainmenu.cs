/*
 * Runs a main menu screen. Start restores normal time, caches the audio source and its clip, reads
 * a saved total, hides the exit and rate canvases, and writes Score and ads to PlayerPrefs. The
 * button handlers play a click sound, then load a scene, open a web page, or switch the two
 * canvases along with the four menu buttons. Handlers that show a dialog hide the four buttons,
 * while Nopressed, optTilt and optSteer show them again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class mainmenu : MonoBehaviour
{
    public Canvas exitwind;
    public Canvas ratewind;
    public GameObject playbtn, morebtn, ratebtn, exitbtn;
    private int totalscore;
    public GameObject volumeBtn;
    public AudioClip sound_touch;
    private AudioSource audio;
    private AudioClip defaultClip;
    public SampleAd AdsObj;
    // Use this for initialization

    void Start()
    {
        // Finds the SampleAd in the scene at startup, replacing any value set in the Inspector;
        // play calls into whatever this finds.
        AdsObj = FindObjectOfType(typeof(SampleAd)) as SampleAd;
        Screen.orientation = ScreenOrientation.Landscape;
        // Restores normal time, since yespressed sets the time scale to 0.
        Time.timeScale = 1;
        audio = GetComponent<AudioSource>();
        audio.volume = 1f;
        // Kept so waitSeconds can put the original clip back after other sounds.
        defaultClip = audio.clip;
        totalscore = PlayerPrefs.GetInt("Totalscore");

        exitwind.enabled = false;
        ratewind.enabled = false;


        // The score is cleared on each menu visit and the ads flag is set to 1; Save writes both
        // to disk immediately.
        PlayerPrefs.SetInt("Score", 0);

        PlayerPrefs.SetInt("ads", 1);
        PlayerPrefs.Save();
    }
    public void Reset() 
    {
        Play_ButtonClickSound();
        PlayerPrefs.SetInt("TotalScore", 0);
        PlayerPrefs.SetString("Missionrs", "M1");
        string str = PlayerPrefs.GetString("Missionrs");
        print(str);
    }
     void Play_ButtonClickSound()
    {
        // PlayOneShot plays over whatever clip is running without replacing it; 5.0 scales the
        // clip's volume.
        audio.PlayOneShot(sound_touch, 5.0f);
    }
    IEnumerator waitSeconds()
    {
        // After a 0.1 s delay, puts the default clip back, turns looping on and restarts it; this
        // only runs when started with StartCoroutine.
        yield return new WaitForSeconds(0.1f);
        audio.clip = defaultClip;
        audio.loop = true;
        audio.Play();
    }

    public void play()
    {
        AdsObj.appLovinAd();
        Play_ButtonClickSound();
        // The ad call and click sound happen before the scene loads by name.
        Application.LoadLevel("InAppurchase");

    }

    public void ratewind1()
    {
        Play_ButtonClickSound();
        // Shows the rate window over the menu; later swaps it for the exit dialog.
        ratewind.enabled = true;
        exitwind.enabled = false;

        playbtn.SetActive(false);
        exitbtn.SetActive(false);
        ratebtn.SetActive(false);
        morebtn.SetActive(false);
    }

    public void rateUrl()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }

    public void moregames()
    {
        Play_ButtonClickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }

    public void exit()
    {
        Play_ButtonClickSound();
        exitwind.enabled = true;
        playbtn.SetActive(false);
        exitbtn.SetActive(false);
        ratebtn.SetActive(false);
        morebtn.SetActive(false);
    }

    public void yespressed()
    {
        // Application.Quit has no effect in the editor, so time stays frozen there.
        Time.timeScale = 0;
        Application.Quit();
    }
    public void fbLink()
    {
        Play_ButtonClickSound();
        Application.OpenURL("https://www.facebook.com/example.page");
    }

    public void Nopressed()
    {
        Play_ButtonClickSound();
        exitwind.enabled = false;

        playbtn.SetActive(true);
        exitbtn.SetActive(true);
        ratebtn.SetActive(true);
        morebtn.SetActive(true);
    }
    public void settingWindow()
    {
        Play_ButtonClickSound();
        playbtn.SetActive(false);
        exitbtn.SetActive(false);
        ratebtn.SetActive(false);
        morebtn.SetActive(false);

    }
    public void back()
    {
        Play_ButtonClickSound();
        Application.LoadLevel("Menu");

    }
    public void optTilt()
    {
        Play_ButtonClickSound();
        PlayerPrefs.SetString("optSteering", "Tilt");
        playbtn.SetActive(true);
        exitbtn.SetActive(true);
        ratebtn.SetActive(true);
        morebtn.SetActive(true);
    }
    public void optSteer()
    {
        Play_ButtonClickSound();
        PlayerPrefs.SetString("optSteering", "Steer");
        playbtn.SetActive(true);
        exitbtn.SetActive(true);
        ratebtn.SetActive(true);
        morebtn.SetActive(true);
    }
    public void triggerAudio()
    {
        Play_ButtonClickSound();
        // Treats any volume above 0 as on, so each press toggles the global volume between 0 and 1
        // and loads the matching "off" or "on" sprite from Resources.
        if (AudioListener.volume > 0)
        {
            AudioListener.volume = 0;
            volumeBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("off");
        }
        else
        {
            AudioListener.volume = 1;
            volumeBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("on");
        }
    }
    public void later()
    {
        Play_ButtonClickSound();
        ratewind.enabled = false;
        exitwind.enabled = true;
    }



    void Update()
    {

        // While Escape is held, the rate window stays shown and the menu buttons stay hidden; its
        // release opens the exit dialog.
        if (Input.GetKey(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Escape))
        {
            // On the release frame GetKey is false and GetKeyUp is true, so the outer check still
            // passes; exit() then enables the exit dialog, and the next line enables the rate
            // window too.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                exit();
            }
            ratewind.enabled = true;
            playbtn.SetActive(false);
            exitbtn.SetActive(false);
            ratebtn.SetActive(false);
            morebtn.SetActive(false);
        }
    }
}
