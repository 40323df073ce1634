using UnityEngine;

/// <summary>
/// Plays the weapon state of the gun on its Animator.
/// </summary>
public class WeaponAnimationScript : MonoBehaviour {

	Animator anim;

	void Awake ()
	{
		anim = GetComponent<Animator>();
	}

	public void playAnimation (GC.WeaponState state)
	{
		anim.Play(state.ToString());
	}
}
