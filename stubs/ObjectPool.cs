// Stand-in for the object-pool package's Spawn extension: no pooling, each spawn is a new copy of the prefab.
using UnityEngine;

public static class ObjectPool
{
    public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component
    {
        return (T)Object.Instantiate(prefab, position, rotation);
    }
}
