using UnityEngine;

/// <summary>
/// Base class of the scene-wide managers; Instance answers the one in the scene.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	public static T Instance {
		get {
			if(instance == null)
				instance = FindObjectOfType<T>();
			return instance;
		}
	}
}
