// Stand-in for Unity, the engine: objects, asset bundles and vectors.

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public static implicit operator bool(Object exists) => exists != null;
    }

    public class GameObject : Object { }

    public class Sprite : Object { }

    public class AssetBundle : Object
    {
        public static AssetBundle LoadFromMemory(byte[] binary) => new AssetBundle();
        public T LoadAsset<T>(string name) where T : Object, new() => new T { name = name };
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero => default;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3 { x = a.x + b.x, y = a.y + b.y, z = a.z + b.z };
    }

    public static class Random
    {
        /// <summary>
        /// The point is always the same, unlike Unity, which returns a random point.
        /// </summary>
        public static Vector3 onUnitSphere => new Vector3 { z = 1f };
    }
}
