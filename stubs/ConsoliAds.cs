// Stand-in for the ConsoliAds ad SDK, which is not rebuilt: no ad is shown, a request is only logged.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex)
    {
        Debug.Log("ConsoliAds: interstitial " + sceneIndex + " asked for");
    }
}
