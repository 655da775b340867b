// Stand-in for the BepInEx mod loader, which can't be had here: only the two types the plugin uses.
using System;

namespace BepInEx
{
    /// <summary>
    /// Marks a class as a plugin for the loader to create.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string GUID { get; }
        public string Name { get; }
        public string Version { get; }

        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
            this.Name = Name;
            this.Version = Version;
        }
    }

    /// <summary>
    /// Base class of every plugin; the host calls its Awake once it is created.
    /// </summary>
    public abstract class BaseUnityPlugin
    {
    }
}
