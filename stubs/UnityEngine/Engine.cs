// Stand-in for the Unity engine, which isn't rebuilt: the host's side (the scene and its frames),
// Screen, Time and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the stand-in: the scene's objects in creation order, and the player loop.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> Objects = new List<GameObject>();

        /// <summary>
        /// One frame of the player loop: Awake once for the scripts of each active object, Start once
        /// for each enabled script before its first Update, then Update on the enabled scripts.
        /// </summary>
        public static void  Frame () {
            foreach (MonoBehaviour b in Scripts(false).Where(b => !b.awoken)) {
                b.awoken = true;
                Call(b, "Awake");
            }

            foreach (MonoBehaviour b in Scripts(true).Where(b => !b.started)) {
                b.started = true;
                Call(b, "Start");
            }

            foreach (MonoBehaviour b in Scripts(true)) {
                Call(b, "Update");
            }
        }

        private static List<MonoBehaviour> Scripts (bool enabledOnly) {
            return Objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>()
                .Where(b => b.enabled || !enabledOnly).ToList();
        }

        internal static MethodInfo Method (Component c, string name) {
            return c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        internal static void  Call (Component c, string name) {
            Method(c, name)?.Invoke(c, null);
        }
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    /// <summary>
    /// Saved integers, kept in PlayerPrefs.txt in the working directory, one key=value a line.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values {
            get {
                if (values == null) {
                    values = new Dictionary<string, int>();
                    if (File.Exists(FileName)) {
                        foreach (string line in File.ReadAllLines(FileName)) {
                            string[] kv = line.Split('=', 2);
                            if (kv.Length == 2 && int.TryParse(kv[1], out int v)) {
                                values[kv[0].Trim()] = v;
                            }
                        }
                    }
                }

                return values;
            }
        }

        public static bool HasKey (string key) {
            return Values.ContainsKey(key);
        }

        public static int GetInt (string key) {
            return Values.TryGetValue(key, out int v) ? v : 0;
        }

        public static void  SetInt (string key, int value) {
            Values[key] = value;
        }

        public static void  Save () {
            File.WriteAllLines(FileName, Values.Select(kv => kv.Key + "=" + kv.Value));
        }

        public static void  DeleteAll () {
            values = new Dictionary<string, int>();
        }
    }
}
