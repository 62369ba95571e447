// Stand-in for UnityEngine.Camera, Screen, SystemInfo, Canvas, CanvasGroup and RectTransformUtility: a fixed
// 1280x720 screen; nothing is drawn.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The live camera tagged MainCamera; a scene always has one, so one is made if none is.</summary>
        public static Camera main
        {
            get
            {
                // Unlike Unity, which gives null when no camera is tagged MainCamera, this makes
                // one.
                foreach (var c in FindObjectsOfType<Camera>()) if (c.tag == "MainCamera") return c;
                var go = new GameObject("Main Camera") { tag = "MainCamera" };
                go.AddComponent<AudioListener>();
                return go.AddComponent<Camera>();
            }
        }

        public float orthographicSize { get; set; } = 5f;
        public RenderTexture targetTexture { get; set; }

        /// <summary>
        /// The position is ignored: the ray always runs along the camera's forward, unlike Unity's
        /// ray through that screen point.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }

        /// <summary>Orthographic view of the fixed screen: orthographicSize world units are half its height.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = position - transform.position;
            var scale = Screen.currentResolution.height / 2f / orthographicSize;
            return new Vector3(p.x * scale + Screen.currentResolution.width / 2f, p.y * scale + Screen.currentResolution.height / 2f, p.z);
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        public static Resolution currentResolution { get { return new Resolution { width = 1280, height = 720 }; } }
    }

    public static class SystemInfo
    {
        /// <summary>The device's id: the machine's name unless the host sets another (stubs/Player --device).</summary>
        public static string deviceUniqueIdentifier { get; set; } = System.Environment.MachineName;
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }

    /// <summary>A UI group's settings; the hands name the drop target, so no raycast reads blocksRaycasts.</summary>
    public sealed class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts { get; set; } = true;
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
            return true;
        }
    }
}
