//stand-in for the third-party object pool: Spawn on a prefab's component and Recycle on a spawned object
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool {
	//recycled objects of each prefab, and the prefab that each spawned object came from
	static Dictionary<GameObject, Stack<GameObject>> recycled = new Dictionary<GameObject, Stack<GameObject>> ();
	static Dictionary<GameObject, GameObject> prefabs = new Dictionary<GameObject, GameObject> ();

	public static T Spawn<T> (this T prefab) where T : Component {
		return prefab.Spawn (prefab.transform.position, prefab.transform.rotation);
	}

	//hand back a recycled object active again, or else a new one
	public static T Spawn<T> (this T prefab, Vector3 position, Quaternion rotation) where T : Component {
		if (!recycled.TryGetValue (prefab.gameObject, out Stack<GameObject> stack)) {
			stack = recycled[prefab.gameObject] = new Stack<GameObject> ();
		}
		//objects that a level load destroyed are never handed out
		while (stack.Count > 0 && !stack.Peek ()) {
			stack.Pop ();
		}
		if (stack.Count == 0) {
			T spawned = (T)Object.Instantiate (prefab, position, rotation);
			prefabs[spawned.gameObject] = prefab.gameObject;
			return spawned;
		}
		GameObject obj = stack.Pop ();
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.SetActive (true);
		return obj.GetComponent<T> ();
	}

	//keep the object for the next spawn, or destroy it when it came from no pool
	public static void Recycle (this GameObject obj) {
		if (prefabs.TryGetValue (obj, out GameObject prefab)) {
			obj.SetActive (false);
			recycled[prefab].Push (obj);
		} else {
			Object.Destroy (obj);
		}
	}
}
