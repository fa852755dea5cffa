// Stand-in for the AdMob ad service: no ad is fetched or shown; ShowInterstitial prints that an
// interstitial ad would show.
using UnityEngine;

public class ShowAdmob
{
    public static readonly ShowAdmob Instance = new ShowAdmob();

    public void ShowInterstitial()
    {
        Debug.Log("[ad] an interstitial ad would show here");
    }
}
