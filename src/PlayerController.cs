using UnityEngine;

/// <summary>
/// The player's own script. The three attack flags follow the Fire buttons while the player lives;
/// enemies read them, with the damage each attack deals. Die stops the attacks for good.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static bool attack;
    public static bool attack2;
    public static bool attack3;
    public static float damage1 = 10f;
    public static float damage2 = 20f;
    public static float damage3 = 30f;

    void Update()
    {
        attack = Input.GetButton("Fire1");
        attack2 = Input.GetButton("Fire2");
        attack3 = Input.GetButton("Fire3");
    }

    /// <summary>
    /// Sent by LevelManager when health reaches 0.
    /// </summary>
    public void Die()
    {
        attack = false;
        attack2 = false;
        attack3 = false;
        enabled = false;
    }
}
