// Small working replacement for the ObjectPool script: pooled copies of a prefab component.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
	static Dictionary<Component, List<Component>> pools = new Dictionary<Component, List<Component>> ();

	public static void CreatePool<T> (T prefab) where T : Component
	{
		if (!pools.ContainsKey (prefab))
			pools [prefab] = new List<Component> ();
	}

	// Reuses an inactive live copy from the prefab's pool, else makes one; the copy given is active.
	public static T Spawn<T> (T prefab) where T : Component
	{
		List<Component> pool;
		pools.TryGetValue (prefab, out pool);
		Component copy = pool == null ? null : pool.Find (c => c != null && !c.gameObject.activeSelf);
		if (copy == null) {
			copy = (Component)Object.Instantiate (prefab);
			if (pool != null)
				pool.Add (copy);
		}
		copy.gameObject.SetActive (true);
		return (T)copy;
	}
}
