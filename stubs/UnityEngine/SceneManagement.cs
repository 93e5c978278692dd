// Stand-in for the Unity engine's scene manager (a host program, not rebuilt here): a load happens
// at the end of the frame and runs the builder that the host part registered for that name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal World.SceneData data;

        public string name => data.name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            World.pendingLoad = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { data = World.active };
        }

        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            go.transform.root.gameObject.scene = scene.data;
        }
    }
}
