/*
 * Player health. Damage lowers the health value and its slider and flashes a screen overlay. The
 * first drop to zero or below raises OnGameOver once, because isDead blocks any later call.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthScript : MonoBehaviour
{
	public int startingHealth = 100;
	public int currentHealth;
	public Slider healthSlider;
	public Image damageImage;
	public float flashSpeed = 5f;
	public Color flashColour = new Color(1f, 0f, 0f, 0.1f);	

	Animator anim;		
	PlayerManager playerManager;
	bool isDead;
	bool damaged;

	public event System.Action OnGameOver;

	void Awake ()
	{
		currentHealth = startingHealth;
		playerManager = GetComponent<PlayerManager> ();
	}


	void Update ()
	{
		if(damaged)
		{
			damageImage.color = flashColour;
		}
		else
		{
			damageImage.color = Color.Lerp (damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
		}
		// damaged is cleared every frame, so the overlay is set to flashColour only on the frame
		// of a hit and then fades toward clear.
		damaged = false;
	}


	public void TakeDamage (int amount)
	{
		damaged = true;
		currentHealth -= amount;
		healthSlider.value =  currentHealth;
		if(currentHealth <= 0 && !isDead)
		{
			Death ();
		}
	}

	void Death ()
	{
		isDead = true;

		if (OnGameOver != null)
			OnGameOver ();
	}
}
