/*
 * Cancel restores Time.timeScale to 1 and hides the dialog. ShowRewardedVideo forwards to the
 * static helper, and RewardedVideoComplete does nothing.
 */
using UnityEngine;


public class WatchVideoScript : MonoBehaviour
{
    public GameObject VideoDilog;

    public void RewardedVideoComplete()
    {
    }

    public void OnCancel()
    {
        Time.timeScale = 1;
        VideoDilog.SetActive(false);
    }
    public void ShowRewardedVideo()
    {
        ConsoliGSSUtills.showRewardedVideo();
    }
}
