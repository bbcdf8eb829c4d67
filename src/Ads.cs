/*
 * Shows a rewarded video ad and adds lives when it is watched to the end. Start initializes the ad
 * service once, and only if it is supported. GivePlayerLifes asks for the placement and shows it,
 * and HandleShowResult then changes the shared PlayerData.
 */
using UnityEngine;
using UnityEngine.Monetization;

public class Ads : MonoBehaviour
{
    private string Store_id = "YOUR_GAME_ID";
    private string video_ad = "rewardedVideo";

    public PlayerData P;
    // Start is called before the first frame update
    void Start()
    {
        if (Monetization.isSupported == true)
        {
            // The second argument turns test mode off.
            Monetization.Initialize(Store_id, false);
        }
    }
    public void GivePlayerLifes()
    {
        ShowAdCallbacks _showAdCallback = new ShowAdCallbacks();
        // The callback is attached before Show so that the result reaches HandleShowResult.
        _showAdCallback.finishCallback = HandleShowResult;

        PlacementContent placement = Monetization.GetPlacementContent(video_ad);

        ShowAdPlacementContent ad = placement as ShowAdPlacementContent;

        // No placement comes back before the video is ready or where ads aren't supported.
        if (ad != null)
        {
            ad.Show(_showAdCallback);
        }

    }

    void HandleShowResult(ShowResult result)
    {
        // Only a finished video adds lives; a skipped or failed one only logs.
        if (result == ShowResult.Finished)
        {
            P.Lifes += 5;
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Skipped The Video No Reward!");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video Failed To Show");
        }
    }
}
