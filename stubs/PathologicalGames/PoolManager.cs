// Replacement for PoolManager by Path-o-logical Games (the PathologicalGames namespace; not rebuilt):
// a small working pool with only the members the scripts call. PoolManager.Pools["Bomb"] and
// ["Effect"] are made on demand, each on a root game object of its own ("BombPool", "EffectPool")
// that belongs to the scene: when a scene load or an engine reset takes that root away, the pool
// is made anew on next use. Spawn makes a clone of the prefab the first time and hands back a
// despawned one of the same prefab after that; Despawn deactivates the instance and keeps it.
// Instances get "OnSpawned"/"OnDespawned" (with the pool) as PoolManager sends them.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		/// <summary>The pools by name; a name not seen before gets a new pool.</summary>
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public sealed class SpawnPoolsDict
	{
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		public SpawnPool this[string poolName]
		{
			get
			{
				if (pools.TryGetValue(poolName, out SpawnPool pool) && pool.InScene) return pool;
				var root = new GameObject(poolName + "Pool");
				pool = root.AddComponent<SpawnPool>();
				pool.poolName = poolName;
				pools[poolName] = pool;
				return pool;
			}
		}
	}

	/// <summary>One pool: its instances live under its game object while despawned.</summary>
	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "";
		/// <summary>How long a spawned particle system may play before it is despawned anyway (nothing simulates it here).</summary>
		public float maxParticleDespawnTime = 300f;

		sealed class PrefabPool
		{
			public GameObject prefab;
			public readonly List<Transform> spawned = new List<Transform>();
			public readonly List<Transform> despawned = new List<Transform>();
		}

		readonly Dictionary<GameObject, PrefabPool> byPrefab = new Dictionary<GameObject, PrefabPool>(ReferenceEqualityComparer.Instance);
		readonly Dictionary<Transform, PrefabPool> byInstance = new Dictionary<Transform, PrefabPool>(ReferenceEqualityComparer.Instance);

		/// <summary>False once the pool's root has been destroyed or has left the scene (engine reset).</summary>
		internal bool InScene => this && gameObject && GameObject.Find("/" + gameObject.name) == gameObject;

		public Transform Spawn(GameObject prefab) => Spawn(prefab, Vector3.zero, Quaternion.identity);

		public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot)
		{
			if (!byPrefab.TryGetValue(prefab, out PrefabPool pp))
				byPrefab[prefab] = pp = new PrefabPool { prefab = prefab };
			Transform inst = null;
			while (pp.despawned.Count > 0 && inst == null)
			{
				Transform t = pp.despawned[0];
				pp.despawned.RemoveAt(0);
				if (t) inst = t; else byInstance.Remove(t);
			}
			if (inst != null)
			{
				inst.position = pos;
				inst.rotation = rot;
				inst.gameObject.SetActive(true);
			}
			else
			{
				inst = ((GameObject)Object.Instantiate(prefab, pos, rot)).transform;
				if (!inst.gameObject.activeSelf) inst.gameObject.SetActive(true);
				byInstance[inst] = pp;
			}
			if (inst.parent != transform) inst.parent = transform;
			pp.spawned.Add(inst);
			inst.gameObject.SendMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
			return inst;
		}

		/// <summary>Plays the particle system and despawns it once it stops playing.</summary>
		public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot)
		{
			Transform inst = Spawn(prefab.gameObject, pos, rot);
			var ps = (ParticleSystem)inst.GetComponent(typeof(ParticleSystem));
			if (ps == null) return null;
			ps.Play();
			StartCoroutine(ListenForEmitDespawn(ps));
			return ps;
		}

		IEnumerator ListenForEmitDespawn(ParticleSystem ps)
		{
			yield return null;
			GameObject go = ps.gameObject;
			float waited = 0f;
			while (ps.isPlaying)
			{
				if (!go || !go.activeInHierarchy) yield break;
				waited += Time.deltaTime;
				if (waited > maxParticleDespawnTime)
				{
					Debug.LogWarning("SpawnPool " + poolName + ": stopped waiting for " + go.name + " to finish after " + maxParticleDespawnTime + "s");
					break;
				}
				yield return null;
			}
			if (go && go.activeInHierarchy) Despawn(ps.transform);
		}

		public void Despawn(Transform instance)
		{
			if (instance == null || !byInstance.TryGetValue(instance, out PrefabPool pp))
			{
				Debug.LogError("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " not found in SpawnPool");
				return;
			}
			if (!pp.spawned.Remove(instance))
			{
				Debug.LogWarning("SpawnPool " + poolName + ": " + instance.name + " has already been despawned.");
				return;
			}
			instance.gameObject.SendMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
			instance.gameObject.SetActive(false);
			if (instance.parent != transform) instance.parent = transform;
			pp.despawned.Add(instance);
		}

		/// <summary>Despawns the instance after the given seconds, unless it has been deactivated by then.</summary>
		public void Despawn(Transform instance, float seconds)
		{
			if (instance == null) { Despawn(instance); return; }
			StartCoroutine(DoDespawnAfterSeconds(instance, seconds));
		}

		IEnumerator DoDespawnAfterSeconds(Transform instance, float seconds)
		{
			GameObject go = instance.gameObject;
			while (seconds > 0)
			{
				yield return null;
				if (!go || !go.activeInHierarchy) yield break;
				seconds -= Time.deltaTime;
			}
			Despawn(instance);
		}
	}
}
