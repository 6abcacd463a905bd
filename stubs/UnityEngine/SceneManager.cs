// Stand-in for UnityEngine.SceneManagement (Unity engine is not available here); the scripts only name the namespace.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
