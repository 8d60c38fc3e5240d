/*
 * Initializes GameAnalytics, then after four seconds loads the scene that follows the current one
 * in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

public class Splash : MonoBehaviour {
    void Start()
    {
        GameAnalytics.Initialize();

        Invoke("LoadScene", 4f);
    }

    private void LoadScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
