/*
 * Keeps a process-wide scene loader that CurrentSceneLoader returns. It starts as the
 * FarkSceneLoader singleton, which never reports a load in progress, always reports completion,
 * and returns true for every scene or level request without doing any work. Setup swaps in another
 * ISceneLoader. App also exposes a mutable SQLite file name.
 */
using Cafe.Core;
using Cafe.NetPacket;

namespace Cafe
{
	class FarkSceneLoader : SafeSingleton<FarkSceneLoader>, ISceneLoader
    {
        public bool InLoading
        {
            get { return false; }
        }

        public float Percent
        {
            get { return 1.001f; }
        }

        public bool Completed
        {
            get { return true; }
        }

        public bool LoadScene(int sceneId)
        {
            return true;
        }

        public bool LoadLevel(int levelId)
        {
            return true;
        }
    }

	public static class App
    {
    	private static ISceneLoader _sceneLoader = FarkSceneLoader.Current;
    	
    	public static string SqliteDb = "landemex.db";
    	
        public static void Setup(ISceneLoader loader)
        {
            _sceneLoader = loader;
        }

        public static ISceneLoader CurrentSceneLoader
        {
            get {  return _sceneLoader;  }
        }
    }
}
