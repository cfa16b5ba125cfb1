/*
 * Shows Unity Ads. A plain video is shown once on the first press of play, and a rewarded video
 * reports its outcome as a bool to the static onWatchVideoCompleted callback. One instance
 * survives scene loads, and any later duplicate destroys itself in Awake.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public enum VideoLocation
{
	UnlockPlayer = 0,
	Revive = 1
}

public class UnityAdsManager : MonoBehaviour
{
    public static UnityEngine.Events.UnityAction<bool> onWatchVideoCompleted;

    public string rewardedVideo = "rewardedVideo";

    private VideoLocation m_VideoLocation;

    private static UnityAdsManager m_Instance;
    public static UnityAdsManager Instance
    {
        get 
        { 
            // If no Awake has set the instance yet, it is looked up in the scene and marked to
            // persist across loads.
            if (m_Instance == null)
            {
            	m_Instance = FindObjectOfType<UnityAdsManager>();
			    DontDestroyOnLoad(m_Instance.gameObject);
            }
        	return m_Instance; 
        }
    }
   
    void Awake()
    {
        if (m_Instance == null)
        {
            m_Instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != m_Instance) 
        {
            Destroy(gameObject);
        }
    }

    public bool needShowOnFirstPressedPlay = true;
    private bool m_showVideoOnFirstPressedPlay;

    public void ShowVideoOnFirstPressedPlay()
    {
    	// The flag is set only when an ad actually shows, so if none was ready the next press
    	// tries again; setting needShowOnFirstPressedPlay to false turns the feature off.
    	if (needShowOnFirstPressedPlay && !m_showVideoOnFirstPressedPlay)
    	{
    		ShowVideo();
    	}
    }

    public void ShowVideo()
    {
		Debug.Log("ShowVideo");
		if (Advertisement.IsReady())
		{
            m_showVideoOnFirstPressedPlay = true;
			Advertisement.Show();
		}
    }

    public void ShowRewardedVideo(VideoLocation location = VideoLocation.UnlockPlayer)
    {
		Debug.Log("ShowRewardedVideo " + location.ToString());
		m_VideoLocation = location;

		ShowOptions options = new ShowOptions();
		options.resultCallback = ShowRewardVideoCallback;
		
		// When no ad is ready nothing is shown and the result callback never runs, so listeners
		// receive neither true nor false.
		if (Advertisement.IsReady())
		{
			Advertisement.Show(rewardedVideo, options);
		}
    }
    
     private void ShowRewardVideoCallback (ShowResult result)
     {
         string message = string.Empty;

         // Finished reports true, while Skipped and Failed both report false, so a skipped video
         // earns no reward; nothing is sent when no listener is set.
         switch (result)
         {
             case ShowResult.Finished:
				Debug.Log("Ad Finished. Rewarding player...");
             
                 if (onWatchVideoCompleted != null)
                 {
                     onWatchVideoCompleted(true);
                 }
                break;
             case ShowResult.Skipped:
             case ShowResult.Failed:
				Debug.Log("Ad failed");
				message = "Watching video is not complete!";

                 if (onWatchVideoCompleted != null)
                 {
                     onWatchVideoCompleted(false);
                 }
                 break;
         }
     }

     public bool IsReady()
     {
		return Advertisement.IsReady();
     }
}
