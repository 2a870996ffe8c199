/*
 * Lets other scripts reach this component statically to log and show an interstitial ad by number.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShowAds : MonoBehaviour
{
    public static ShowAds instance;
    void Start()
    {
        instance = this;
    }

    public void PlayADs(int n)
    {
        print(n + " Adds Play");
        ConsoliAds.Instance.ShowInterstitial(n);
    }
}
