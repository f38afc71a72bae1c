/*
 * Plays looping game-over music from Start. Each GUI pass draws the title and two buttons, and
 * each button loads the level given by LevelManager.main_menu.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    public GUISkin guiSkin;

    public AudioClip gameOverMusic;

    // Use this for initialization
    void Start()
    {
        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().clip = gameOverMusic;
        GetComponent<AudioSource>().Play();
    }

    void OnGUI()
    {
        GUI.skin = guiSkin;
        GUI.Label(new Rect(0, 30, Screen.width, 200), "Game Over", "GameOver");

        // Both buttons span the middle third of the screen width and stack in the bottom 200
        // pixels: on a 1920 by 1080 screen they sit at x 640, 640 wide, at y 880 and 980.
        if (GUI.Button(new Rect(Screen.width / 3, Screen.height - 200, Screen.width / 3, 100), "Try Again", "MButton"))
        {
            Application.LoadLevel(LevelManager.main_menu);
        }

        if (GUI.Button(new Rect(Screen.width / 3, Screen.height - 100, Screen.width / 3, 100), "Main Menu", "MButton"))
        {
            Application.LoadLevel(LevelManager.main_menu);
        }
    }
}
