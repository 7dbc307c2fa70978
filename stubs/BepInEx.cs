// Stand-in for the BepInEx mod loader, which can't be had here: the plug-in's base class and the
// attribute that names it. Loading is played by the host's part (tests, example).
using System;

namespace BepInEx
{
    public class BaseUnityPlugin : UnityEngine.MonoBehaviour { }

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) { }
    }
}
