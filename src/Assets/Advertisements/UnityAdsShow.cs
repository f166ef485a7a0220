/*
 * Ten seconds after Start, and every sixty seconds after that, initializes Unity Ads where it is
 * supported; ShowUnityAds displays an ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;

[System.Serializable]
public class UnityAdsShow : MonoBehaviour
{
    public string gameId;
    public bool enableTestMode;

    public UnityAdsShow()
    {
        gameId = "YOUR_UNITY_ADS_GAME_ID";
        enableTestMode = true;
    }

    public virtual void Start()
    {
        // InvokeRepeating finds LoadUnityAds by its string name, so renaming that method silently
        // stops the initialization calls.
        InvokeRepeating("LoadUnityAds", 10f, 60f);
    }

    public virtual void Update()
    {
    }

    public virtual void LoadUnityAds()
    {
        if (Advertisement.isSupported) Advertisement.Initialize(gameId, enableTestMode);
    }

    public virtual void ShowUnityAds()
    {
        Advertisement.Show();
    }

    public virtual void Main()
    {
    }
}
