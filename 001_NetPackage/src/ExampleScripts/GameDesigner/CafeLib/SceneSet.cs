/*
 * Caches scenes from the w_scene table in a static dictionary keyed by Scene.ID, cleared and
 * rebuilt on each LoadTable. Id lookups return an empty name or null when nothing matches.
 * GetIdByResourceName returns 0 when no scene has the resource name.
 */
using System.Collections.Generic;
using System.Linq;
using Cafe.Core;

namespace Cafe.Model
{
    public class Scene : PropertySet
    {
        private static Dictionary<Scene.ID, Scene> _resources = new Dictionary<Scene.ID, Scene>();

        public Scene()
        {
        }

        public enum ID
        {
            MainCity = 101,
        }

        public static string GetResourceName(int id)
        {
            // Any int casts to Scene.ID, so ids from the table other than MainCity, such as 205,
            // are found too.
            return _resources.ContainsKey((Scene.ID)id) ? _resources[(Scene.ID)id].ResourceName : "";
        }

        public static string GetResourceName(Scene.ID id)
        {
            return GetResourceName((int)id);
        }

        public static Scene GetScene(Scene.ID id)
        {
            return _resources.ContainsKey(id) ? _resources[id] : null;
        }

        public Scene.ID Id { get; set; }
        public string Name { get; set; }
        public string ResourceName { get; set; }

        public static void LoadTable()
        {
            _resources.Clear();
            List<DB.w_scene> list = DB.QueryHelper<DB.w_scene>.QueryAll();
            foreach (var v in list)
            {
                Scene scene = new Scene() { Id = (Scene.ID)v.id, Name = v.name, ResourceName = v.scene };
                _resources[scene.Id] = scene;
            }
        }

        public static Scene.ID GetIdByResourceName(string resname)
        {
            // Copies the values into a list on each call and scans them. If two scenes share a
            // resource name, it takes the first match in dictionary order.
            Scene s = _resources.Values.ToList<Scene>().Find(x => { return (x.ResourceName == resname); });
            if (s != null)
                return s.Id;
            return 0;
        }
    }
}
