// Stand-in for the AdMob rewarded-video plug-in (no ad network here): no video is ever loaded
// unless a test's own call loads one.
using System;
using UnityEngine;

public class AdMobVideoRewardScript : MonoBehaviour
{
    public interface IAdMobVideoRewardListener
    {
        void OnAdReceiveReward();
        void OnAdCloseReward();
        void onErrorReward(string err);
    }

    public IAdMobVideoRewardListener Listener;

    private bool videoLoaded;

    public bool isVideoLoaded()
    {
        return videoLoaded;
    }

    /// <summary>
    /// For tests only: there is no ad network to load a video from.
    /// </summary>
    public void LoadVideoForTest()
    {
        videoLoaded = true;
    }

    /// <summary>
    /// A loaded video is watched to its end: the listener gets the reward, then the close.
    /// </summary>
    public void ShowAd()
    {
        if (!videoLoaded)
        {
            Listener?.onErrorReward("no video loaded");
            return;
        }
        videoLoaded = false;
        Console.WriteLine("[ad] rewarded video shown");
        Listener?.OnAdReceiveReward();
        Listener?.OnAdCloseReward();
    }
}
