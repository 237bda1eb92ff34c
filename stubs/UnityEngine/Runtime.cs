// A plain stand-in for the Unity engine: time, logging, the application, scenes, asset bundles and
// the Android bridge. Only the members that src/ and the example call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Advances only with the frames the host runs, so a run repeats exactly.</summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float realtimeSinceStartup { get; internal set; }

        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    /// <summary>One line each on standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }

        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }

        public static void LogWarning(object message) { Log("warning: " + message); }

        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }

        public static void LogError(object message) { Log("error: " + message); }

        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }

        public static void LogException(Exception exception) { LogError(exception); }
    }

    public static class Application
    {
        /// <summary>The current directory, which stands in for the APK.</summary>
        public static string dataPath { get { return Directory.GetCurrentDirectory(); } }
    }

    public static class Resources
    {
        /// <summary>Frees nothing: assets here are only what the objects hold.</summary>
        public static void UnloadUnusedAssets() { }
    }

    /// <summary>Done on the frame after it starts.</summary>
    public class AsyncOperation
    {
        readonly int m_doneFrame = Player.frameCount + 1;

        public bool isDone { get { return Player.frameCount >= m_doneFrame; } }

        public float progress { get { return isDone ? 1 : 0; } }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        readonly AssetBundle m_bundle;

        internal AssetBundleCreateRequest(AssetBundle bundle) { m_bundle = bundle; }

        public AssetBundle assetBundle { get { return m_bundle; } }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        readonly Object m_asset;

        internal AssetBundleRequest(Object asset) { m_asset = asset; }

        public Object asset { get { return m_asset; } }
    }

    /// <summary>
    /// A bundle file is JSON: each key an asset's name, each asset an object of component type
    /// names to objects of public field values. A field holding a component, or an array of them,
    /// names types of components on the same object.
    /// </summary>
    public class AssetBundle : Object
    {
        static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { IncludeFields = true };
        readonly JsonElement m_assets;

        AssetBundle(JsonElement assets) { m_assets = assets; }

        /// <summary>"jar:file://A!/B" names entry B of the APK A, here the file A/B.</summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            const string jar = "jar:file://";
            string file = path.StartsWith(jar) ? path.Substring(jar.Length).Replace("!/", "/") : path;
            AssetBundle bundle = File.Exists(file) ? new AssetBundle(JsonDocument.Parse(File.ReadAllText(file)).RootElement) : null;
            return new AssetBundleCreateRequest(bundle);
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object
        {
            return new AssetBundleRequest(m_assets.TryGetProperty(name, out JsonElement asset) ? BuildPrefab(name, asset) : null);
        }

        public void Unload(bool unloadAllLoadedObjects) { }

        static GameObject BuildPrefab(string name, JsonElement asset)
        {
            GameObject go = new GameObject(name, false);
            List<KeyValuePair<Component, JsonElement>> values = new List<KeyValuePair<Component, JsonElement>>();
            foreach (JsonProperty p in asset.EnumerateObject())
            {
                Type type = FindType(p.Name);
                values.Add(new KeyValuePair<Component, JsonElement>(go.GetComponent(type) ?? go.AddComponent(type), p.Value));
            }
            // Fields are set once every component exists, so that references find them.
            foreach (KeyValuePair<Component, JsonElement> cv in values)
            {
                foreach (FieldInfo f in cv.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (cv.Value.TryGetProperty(f.Name, out JsonElement v))
                    {
                        f.SetValue(cv.Key, ReadValue(go, f.FieldType, v));
                    }
                    else if (f.FieldType.IsArray && f.GetValue(cv.Key) == null)
                    {
                        f.SetValue(cv.Key, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    }
                }
            }
            return go;
        }

        static object ReadValue(GameObject go, Type type, JsonElement v)
        {
            if (typeof(Component).IsAssignableFrom(type))
            {
                return go.GetComponent(FindType(v.GetString()));
            }
            if (type.IsArray && typeof(Component).IsAssignableFrom(type.GetElementType()))
            {
                JsonElement[] items = v.EnumerateArray().ToArray();
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) { array.SetValue(ReadValue(go, type.GetElementType(), items[i]), i); }
                return array;
            }
            return v.Deserialize(type, s_options);
        }

        /// <summary>A type of this stand-in's, or else of any loaded assembly (the project's).</summary>
        static Type FindType(string name)
        {
            return typeof(Object).Assembly.GetType("UnityEngine." + name)
                ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
        }
    }

    /// <summary>Hands each static call to the Android host, which sets Host.</summary>
    public class AndroidJavaClass
    {
        /// <summary>The stand-in's bridge (class name, method, arguments): the example or a test.</summary>
        public static Action<string, string, object[]> Host;

        readonly string m_className;

        public AndroidJavaClass(string className) { m_className = className; }

        public void CallStatic(string methodName, params object[] args) { Host(m_className, methodName, args); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the frame's end, the objects not kept by DontDestroyOnLoad go and the host builds the scene.</summary>
        public static void LoadScene(string sceneName) { Player.LoadSceneLater(sceneName); }
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>Holds the namespace that GameMain's using directive names; nothing in it is called.</summary>
    internal static class Namespace
    {
    }
}
