// Stand-in for the Unity engine (PlayerPrefs, JsonUtility), written for this project.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    /// <summary>Saved in PlayerPrefs.json under Application.persistentDataPath; every Set/Delete writes the file.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }
        static Store store;
        static string loadedFrom;
        static readonly JsonSerializerOptions opts = new JsonSerializerOptions { IncludeFields = true };

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static Store S
        {
            get
            {
                string p = FilePath;
                if (p != loadedFrom)
                {
                    loadedFrom = p;
                    store = File.Exists(p) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(p), opts) : new Store();
                }
                return store;
            }
        }
        static void Write() { File.WriteAllText(FilePath, JsonSerializer.Serialize(S, opts)); }
        static void Remove(string key) { S.ints.Remove(key); S.strings.Remove(key); }

        public static int GetInt(string key) { int v; return S.ints.TryGetValue(key, out v) ? v : 0; }
        public static string GetString(string key, string defaultValue = "") { string v; return S.strings.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Remove(key); S.ints[key] = value; Write(); }
        public static void SetString(string key, string value) { Remove(key); S.strings[key] = value ?? ""; Write(); }
        public static bool HasKey(string key) { return S.ints.ContainsKey(key) || S.strings.ContainsKey(key); }
        public static void DeleteAll() { store = new Store(); loadedFrom = FilePath; Write(); }
    }

    /// <summary>Public fields only, as Unity's JsonUtility; enums as numbers.</summary>
    public static class JsonUtility
    {
        /// <summary>
        /// Private fields marked SerializeField are left out, because IncludeFields covers only
        /// public fields; Unity's JsonUtility writes and reads them.
        /// </summary>
        static readonly JsonSerializerOptions opts = new JsonSerializerOptions
        {
            IncludeFields = true,
            NumberHandling = JsonNumberHandling.AllowReadingFromString,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } }
        };
        static readonly JsonSerializerOptions pretty = new JsonSerializerOptions(opts) { WriteIndented = true };

        static void FieldsOnly(JsonTypeInfo ti)
        {
            if (ti.Kind != JsonTypeInfoKind.Object) return;
            for (int i = ti.Properties.Count - 1; i >= 0; i--)
                if (ti.Properties[i].AttributeProvider is PropertyInfo) ti.Properties.RemoveAt(i);
        }

        public static string ToJson(object obj) { return ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? pretty : opts);
        }
        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            return JsonSerializer.Deserialize(json, type, opts);
        }
    }
}
