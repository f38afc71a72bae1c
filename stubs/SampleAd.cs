// Stand-in for the ad network's SampleAd: shows no ad; it prints that an interstitial was asked for and
// counts the requests.
using UnityEngine;

public class SampleAd : MonoBehaviour
{
    public int requests;

    public void appLovinAd()
    {
        requests++;
        print("SampleAd: interstitial requested");
    }
}
