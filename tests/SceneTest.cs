/*
 * Base class for the scene tests: its constructor resets Host and registers the scene builders.
 * Its helpers open scenes, send trigger contacts and list the indices of entries that are on. The
 * assembly attribute runs the tests one at a time, because Host and PlayerPrefs are shared static
 * state.
 */
using System.Collections.Generic;
using MadLevelManager;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine, with the example's scene builders registered.
/// </summary>
public class SceneTest
{
    /// <summary>
    /// Frame length in seconds for every Host.Frame and Pass call here.
    /// </summary>
    protected const float Step = 0.1f;

    public SceneTest()
    {
        Host.Reset();
        Scenes.Register();
    }

    /// <summary>
    /// Builds the scene, runs its first frame and returns its script.
    /// </summary>
    protected static T Open<T>(string scene) where T : Object
    {
        Host.Open(scene);
        Host.Frame(Step);
        return (T)Object.FindObjectOfType(typeof(T));
    }

    protected static Missions Mission(string arguments)
    {
        // arguments select the mission; the level name is what completion is checked under.
        MadLevel.arguments = arguments;
        MadLevel.currentLevelName = "Test " + arguments;
        return Open<Missions>("Missions");
    }

    protected static void Touch(GameObject player, string name)
    {
        // Sends OnTriggerEnter from player to the named object, then runs one frame so its effects
        // show.
        Host.Contact(player, GameObject.Find(name), "OnTriggerEnter");
        Host.Frame(Step);
    }

    /// <summary>
    /// Returns active indices in ascending order, for exact comparison with expected arrays.
    /// </summary>
    protected static int[] Active(GameObject[] all)
    {
        List<int> on = new List<int>();
        for (int i = 0; i < all.Length; i++)
        {
            if (all[i].activeSelf)
            {
                on.Add(i);
            }
        }
        return on.ToArray();
    }

    protected static int[] Enabled(Behaviour[] all)
    {
        List<int> on = new List<int>();
        for (int i = 0; i < all.Length; i++)
        {
            if (all[i].enabled)
            {
                on.Add(i);
            }
        }
        return on.ToArray();
    }

    protected static string Last(AudioSource audio)
    {
        // Name of the most recently played clip.
        return audio.played[audio.played.Count - 1].name;
    }
}
