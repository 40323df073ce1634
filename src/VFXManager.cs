using UnityEngine;

/// <summary>
/// Singleton with no behaviour of its own yet.
/// </summary>
public class VFXManager : Singleton<VFXManager> {

	// Use this for initialization
	void Start () {
	  
	}
}
