// Stand-in for Unity's scene loading (UnityEngine.SceneManagement), which is not rebuilt.
namespace UnityEngine.SceneManagement {

    public static class SceneManager {

        internal static int loadedIndex;

        public static void LoadScene(int sceneBuildIndex) {
            loadedIndex = sceneBuildIndex;
        }
    }
}
