// Stand-in for Unity's scene loading (UnityEngine.SceneManagement), which is not rebuilt.
using UnityEngine.UI;

namespace UnityEngine.SceneManagement {

    public static class SceneManager {

        // The build step of each scene in the build, by build index; the start (example/) registers them.
        public static System.Action[] scenesInBuild;

        internal static int loadedIndex;

        // The old scene's objects are thrown away and the scene's objects built and wired; only then
        // does Awake run on every script, then Start, then one layout pass.
        public static void LoadScene(int sceneBuildIndex) {
            Object.live.Clear();
            loadedIndex = sceneBuildIndex;
            scenesInBuild[sceneBuildIndex]();
            PlayerLoop.Send("Awake");
            PlayerLoop.Send("Start");
            foreach (GridLayoutGroup layout in Object.FindObjectsOfType<GridLayoutGroup>()) {
                layout.CalculateLayoutInputHorizontal();
            }
        }
    }
}
