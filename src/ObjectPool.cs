using UnityEngine;
using System.Collections.Generic;

public static class ObjectPool
{
	static Dictionary<Component, List<Component>> pools = new Dictionary<Component, List<Component>>();
	static Dictionary<GameObject, Component> prefabOf = new Dictionary<GameObject, Component>();
	
	public static void CreatePool<T> (T prefab) where T : Component
	{
		if (!pools.ContainsKey(prefab))
		{
			pools[prefab] = new List<Component>();
		}
	}
	
	public static T Spawn<T> (T prefab) where T : Component
	{
		return Spawn(prefab, Vector3.zero, Quaternion.identity);
	}
	
	public static T Spawn<T> (T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		List<Component> pool;
		if (!pools.TryGetValue(prefab, out pool))
		{
			return (T)Object.Instantiate(prefab, position, rotation);
		}
		Component obj = null;
		while (obj == null && pool.Count > 0)
		{
			obj = pool[pool.Count - 1];
			pool.RemoveAt(pool.Count - 1);
		}
		if (obj == null)
		{
			obj = (T)Object.Instantiate(prefab, position, rotation);
		}
		obj.transform.position = position;
		obj.gameObject.SetActive(true);
		prefabOf[obj.gameObject] = prefab;
		return (T)obj;
	}
	
	public static void Recycle<T> (T obj) where T : Component
	{
		Component prefab;
		if (prefabOf.TryGetValue(obj.gameObject, out prefab))
		{
			prefabOf.Remove(obj.gameObject);
			obj.gameObject.SetActive(false);
			pools[prefab].Add(obj);
		}
		else
		{
			Object.Destroy(obj.gameObject);
		}
	}
	
	public static int Count<T> (T prefab) where T : Component
	{
		List<Component> pool;
		return pools.TryGetValue(prefab, out pool) ? pool.FindAll(c => c != null).Count : 0;
	}
}
