using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A collider stays off while any flag locks it and comes back on when its last flag is removed.
/// </summary>
public static class ColliderLocker {
	private static Dictionary<Collider, StringFlag> lockers = new Dictionary<Collider, StringFlag>();

	public static void Lock (GameObject obj, string flag, bool recursive) {
		if (obj == null)
			return;

		foreach (Collider c in GetColliders(obj, recursive)) {
			StringFlag locker;
			if (!lockers.TryGetValue(c, out locker))
				lockers[c] = locker = new StringFlag();
			locker.AddFlag(flag);
			c.enabled = false;
		}
	}

	public static void Unlock (GameObject obj, string flag, bool recursive) {
		if (obj == null)
			return;

		foreach (Collider c in GetColliders(obj, recursive)) {
			StringFlag locker;
			// A collider that was never locked is left as it is.
			if (!lockers.TryGetValue(c, out locker))
				continue;
			locker.RemoveFlag(flag);
			if (locker.IsEmpty()) {
				lockers.Remove(c);
				c.enabled = true;
			}
		}
	}

	private static Collider[] GetColliders (GameObject obj, bool recursive) {
		return recursive ? obj.GetComponentsInChildren<Collider>() : obj.GetComponents<Collider>();
	}
}
