/*
 * Wraps ObjectPool calls as extension methods, so a prefab or pooled component can call
 * CreatePool, Spawn or Recycle on itself. Each method delegates straight to ObjectPool.
 */
using UnityEngine;

/// <summary>
/// ObjectPool.CreatePool<MyCrate>(MyCratePrefab);
/// MyCrate c = ObjectPool.Spawn<MyCrate>(MyCratePrefab, new Vector3(0, 1, 0), Quaternion.identity);
/// ObjectPool.Recycle<MyCrate>(c);
/// </summary>
public static class ObjectPoolExtensions
{
    public static void CreatePool<T>(this T prefab) where T : Component
    {
        ObjectPool.CreatePool<T>(prefab);
    }

    public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component
    {
        return ObjectPool.Spawn<T>(prefab, position, rotation);
    }

    /// <summary>
    /// Spawns with identity rotation.
    /// </summary>
    public static T Spawn<T>(this T prefab, Vector3 position) where T : Component
    {
        return ObjectPool.Spawn<T>(prefab, position, Quaternion.identity);
    }

    /// <summary>
    /// Spawns at the world origin with identity rotation.
    /// </summary>
    public static T Spawn<T>(this T prefab) where T : Component
    {
        return ObjectPool.Spawn<T>(prefab, Vector3.zero, Quaternion.identity);
    }

    public static void Recycle<T>(this T obj) where T : Component
    {
        ObjectPool.Recycle<T>(obj);
    }

    /// <summary>
    /// This is not an extension method because the parameter lacks this, so callers must write
    /// ObjectPoolExtensions.Count(prefab).
    /// </summary>
    public static int Count<T>(T prefab) where T : Component
    {
        return ObjectPool.Count<T>(prefab);
    }
}
