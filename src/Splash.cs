using GameAnalyticsSDK;

public class Splash : UnityEngine.MonoBehaviour {
    void Start()
    {
        GameAnalytics.Initialize();

        Invoke("LoadScene", 4f);
    }

    private void LoadScene()
    {
        // Needs a scene after this one in the build order.
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + 1);
    }
}
