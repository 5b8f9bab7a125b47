// Stand-in for the Unity engine: the application, saved preferences, resources, JSON and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        // Set by the host.
        public static string persistentDataPath { get; set; }

        // Ends the host's loop.
        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    // Kept in PlayerPrefs.json in Application.persistentDataPath, written at each change.
    public static class PlayerPrefs
    {
        class Saved
        {
            public Dictionary<string, string> strings = new Dictionary<string, string>();
            public Dictionary<string, int> ints = new Dictionary<string, int>();
        }

        static Saved saved;
        static string loadedFrom;

        static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Saved Prefs()
        {
            if (loadedFrom != file)
            {
                loadedFrom = file;
                saved = File.Exists(file) ? JsonUtility.FromJson<Saved>(File.ReadAllText(file)) : new Saved();
            }
            return saved;
        }

        /// <summary>
        /// Every set rewrites the file here, whereas Unity holds changes in memory until quit or
        /// PlayerPrefs.Save, which this stub lacks.
        /// </summary>
        static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(file, JsonUtility.ToJson(saved));
        }

        public static bool HasKey(string key)
        {
            return Prefs().strings.ContainsKey(key) || Prefs().ints.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return Prefs().strings.TryGetValue(key, out string value) ? value : "";
        }

        public static int GetInt(string key)
        {
            return Prefs().ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetString(string key, string value)
        {
            Prefs().ints.Remove(key);
            saved.strings[key] = value;
            Save();
        }

        public static void SetInt(string key, int value)
        {
            Prefs().strings.Remove(key);
            saved.ints[key] = value;
            Save();
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    // Reads the Resources folder beside the program.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Directory.GetFiles(folder, path + ".*").FirstOrDefault();
            // Any match becomes a TextAsset, so any other T gives null here, unlike Unity, which
            // also loads sprites, clips and other assets.
            return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = path } as T;
        }
    }

    // Public fields only. FromJson makes the object without running a constructor.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            // Dictionary fields, such as those of Saved, are written and read here, unlike Unity's
            // JsonUtility, which skips dictionaries.
            Dictionary<string, object> fields = obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).ToDictionary(f => f.Name, f => f.GetValue(obj));
            return JsonSerializer.Serialize(fields, options);
        }

        public static T FromJson<T>(string json)
        {
            object result = RuntimeHelpers.GetUninitializedObject(typeof(T));
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (document.RootElement.TryGetProperty(field.Name, out JsonElement value))
                    {
                        field.SetValue(result, value.Deserialize(field.FieldType, options));
                    }
                }
            }
            return (T)result;
        }
    }

    // Unity's log: standard error.
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
