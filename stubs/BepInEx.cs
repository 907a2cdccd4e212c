// Stand-in for the BepInEx mod loader: only what the plug-in calls. The loader itself is not rebuilt.
using System;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) { }
    }

    public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour { }
}

namespace BepInEx.Logging
{
    public static class Logger
    {
        public static ManualLogSource CreateLogSource(string sourceName) => new ManualLogSource(sourceName);
    }

    // Writes each message, with its source's name, to standard output.
    public class ManualLogSource(string sourceName) : IDisposable
    {
        public void LogMessage(object data) => Console.WriteLine($"[Message:{sourceName}] {data}");

        public void Dispose() { }
    }
}
