/*
 * Shows interstitial ad number zero whenever bloop is called.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class click : MonoBehaviour
{
    public void bloop()
    {
        ConsoliAds.Instance.ShowInterstitial(0);
    }
}
