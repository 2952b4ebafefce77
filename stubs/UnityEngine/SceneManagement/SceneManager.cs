// Stand-in for the Unity engine: the scene loads at the end of the frame, through Engine.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
}
