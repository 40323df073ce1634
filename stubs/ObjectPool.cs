// Stand-in for the asset-store object pool (ObjectPoolExtensions), not the package itself; the
// pooling is handed on to Microsoft.Extensions.ObjectPool.
using System.Collections.Generic;
using Microsoft.Extensions.ObjectPool;
using UnityEngine;

public static class ObjectPoolExtensions
{
	static readonly Dictionary<Component, ObjectPool<Component>> pools = new Dictionary<Component, ObjectPool<Component>>();
	static readonly Dictionary<Component, ObjectPool<Component>> spawned = new Dictionary<Component, ObjectPool<Component>>();

	class CopyPolicy : PooledObjectPolicy<Component>
	{
		public Component prefab;

		public override Component Create()
		{
			Component copy = (Component)Object.Instantiate(prefab);
			copy.gameObject.SetActive(false);
			return copy;
		}

		public override bool Return(Component copy) { return true; }
	}

	// Makes initialSize inactive copies of the prefab.
	public static void CreatePool<T>(T prefab, int initialSize) where T : Component
	{
		CopyPolicy policy = new CopyPolicy { prefab = prefab };
		ObjectPool<Component> pool = new DefaultObjectPool<Component>(policy, int.MaxValue);
		pools[prefab] = pool;
		for (int i = 0; i < initialSize; i++) pool.Return(policy.Create());
	}

	// Activates a free copy at the position; a new copy is made when none is free.
	public static T Spawn<T>(T prefab, Vector3 position) where T : Component
	{
		ObjectPool<Component> pool = pools[prefab];
		T copy = (T)pool.Get();
		spawned[copy] = pool;
		copy.transform.position = position;
		copy.gameObject.SetActive(true);
		return copy;
	}

	public static void Recycle<T>(T obj) where T : Component
	{
		obj.gameObject.SetActive(false);
		spawned[obj].Return(obj);
		spawned.Remove(obj);
	}
}
