// Stand-in for the Unity engine's application, scene manager, player preferences (kept in memory),
// console and random numbers.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public static string identifier { get { return "com.DefaultCompany.Racing"; } }
        public static string companyName { get { return "DefaultCompany"; } }
        public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }

        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        /// <summary>
        /// Only logs the address, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void Quit()
        {
            EngineHost.Quit();
            Debug.Log("Application.Quit");
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this process's memory and are lost at exit, unlike Unity, which
        /// saves them on the device. Only ints are kept.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random numbers = new System.Random();

        /// <summary>From min up to, not including, max.</summary>
        public static int Range(int min, int max) { return numbers.Next(min, max); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    /// <summary>A load takes effect at the start of the next frame.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() { return EngineHost.active; }
        public static void LoadScene(int buildIndex) { EngineHost.Request(buildIndex); }
        public static void LoadScene(string name) { EngineHost.Request(name); }
        public static void LoadSceneAsync(string name) { EngineHost.Request(name); }
    }
}
