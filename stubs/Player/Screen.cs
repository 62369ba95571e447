// The user's screen (part of the Unity player's stand-in): `show` prints the loaded scene, each active root
// object, and, down to and under each Canvas (the UI layers), each active object with what it shows.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Player
{
    static class Screen
    {
        public static void Show()
        {
            var text = new StringBuilder();
            text.AppendLine("== scene " + SceneManager.GetActiveScene().name + ", frame " + Time.frameCount);
            foreach (var root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
                Print(text, root.gameObject, 0, false);
            Console.Write(text.ToString());
        }

        static void Print(StringBuilder text, GameObject go, int depth, bool inUI)
        {
            text.Append(' ', depth * 2).Append(go.name.Contains(" ") ? "\"" + go.name + "\"" : go.name).AppendLine(What(go));
            foreach (Transform child in go.transform)
            {
                var c = child.gameObject;
                var ui = inUI || c.GetComponents<Canvas>().Length > 0;
                if (c.activeInHierarchy && (ui || c.GetComponentsInChildren<Canvas>().Length > 0)) Print(text, c, depth + 1, ui);
            }
        }

        // Only the components it holds: GetComponent would give a blank placeholder one it lacks.
        static string What(GameObject go)
        {
            var s = "";
            foreach (var c in go.GetComponents<Component>())
            {
                if (c is Text t) s += " \"" + t.text.Replace("\n", "\\n") + "\"";
                else if (c is Image i) s += (i.sprite != null ? " [" + i.sprite.name + "]" : "") + (i.material != null ? " {" + i.material.name + "}" : "");
                else if (c is InputField f) s += " (input \"" + f.text + "\")";
                else if (c is Toggle g) s += g.isOn ? " (on)" : " (off)";
                else if (c is Button b) s += b.isActiveAndEnabled ? " (button)" : " (button, disabled)";
            }
            return s;
        }
    }
}
