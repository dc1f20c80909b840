// Stand-in for the ad service, which isn't here: no video is shown and nothing is granted.
using UnityEngine;

public class AdmobController
{
    public static AdmobController instance = new AdmobController();

    public void ShowRewardBasedVideo()
    {
        Debug.Log("AdmobController: no ad service here; no video, no reward");
    }
}
