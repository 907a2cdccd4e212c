// Stand-in for the Unity engine: the Object base with its implicit bool, and the bases the plug-in's types rest on.
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // False for null, as in Unity.
        public static implicit operator bool(Object exists) => exists is not null;
    }

    public class MonoBehaviour : Object { }

    public class ScriptableObject : Object { }
}
