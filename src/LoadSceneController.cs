using UnityEngine.SceneManagement;

/// <summary>
/// Loads a game scene by name.
/// </summary>
public static class LoadSceneController
{
    public static void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
