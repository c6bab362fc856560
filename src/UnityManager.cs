using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives across scene loads; the screens reach it through GetActiveUnityManager to change scene and
/// to show ads.
/// </summary>
public class UnityManager : MonoBehaviour
{
    /// <summary>
    /// The live instance, set when it wakes.
    /// </summary>
    public static UnityManager GetActiveUnityManager { get; private set; }

    private AdMobInterstitial interstitial = new AdMobInterstitial();

    void Awake()
    {
        GetActiveUnityManager = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Loads the scene without showing an ad first.
    /// </summary>
    public void LoadSceneMute(string scene)
    {
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// Shows an interstitial ad at once.
    /// </summary>
    public void ForcePub()
    {
        interstitial.Show();
    }
}
