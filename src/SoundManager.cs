/*
 * Plays the game's sound effects and music from one object kept across scene loads. Every effect
 * method checks PreferenceManager.SoundEnabled first, and Update sets music volume to 0.4 or 0
 * from MusicEnabled on each frame. Other scripts reach it with GameObject.Find("SoundManager"), so
 * that object name matters.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{

	public AudioSource sound;
	public AudioSource music;

	public AudioClip backgroundmusic;
	public AudioClip buttonclick;
	public AudioClip footsetp;
	public AudioClip Enemeydiesound;
	public AudioClip HeadShot;
	public AudioClip MissionLose;
	public AudioClip victorysound;


	// Use this for initialization
	void Start ()
	{
		DontDestroyOnLoad (this);
	}

	void Update ()
	{

		if (PreferenceManager.MusicEnabled) {
			music.volume = 0.4f;
		} else {
			music.volume= 0;
		}
	}

	/// <summary>
	/// playSound and stopySound act on the caller's AudioSource, not on sound. With sound off
	/// neither does anything, including the stop.
	/// </summary>
	public void playSound (AudioSource sound)
	{
		if (PreferenceManager.SoundEnabled) {
			sound.Play ();
		}
	}

	public void stopySound (AudioSource sound)
	{
		if (PreferenceManager.SoundEnabled) {
			sound.Stop ();
		}
	}

	public void OnButtonClick ()
	{
		if (PreferenceManager.SoundEnabled) {
			// The one-shot methods all share the sound source, and PlayOneShot lets their clips
			// overlap on it.
			sound.PlayOneShot (buttonclick);
			sound.loop = false;
			
		
		}
	}

	public void LevelComplete ()
	{
		if (PreferenceManager.SoundEnabled) {
			sound.PlayOneShot (victorysound);
			sound.loop = false;

		}
	}

	public void LevelFail ()
	{
		if (PreferenceManager.SoundEnabled) {
			sound.PlayOneShot (MissionLose);
			sound.loop = false;
		}
	}

	public void headshootssss ()
	{
		if (PreferenceManager.SoundEnabled) {//HeadShot
			sound.PlayOneShot (HeadShot);
			sound.loop = false; 
		}
	}
	
	
	

	public void enemyisdead ()
	{
		if (PreferenceManager.SoundEnabled) {
			sound.PlayOneShot (Enemeydiesound);
			sound.loop = false; 
		}
	}

	public void footstepss ()
	{
		if (PreferenceManager.SoundEnabled) {
			sound.PlayOneShot (footsetp);
			sound.loop = true;
		}
	}

	public void footstepsstio ()
	{
		if (PreferenceManager.SoundEnabled) {
			sound.Stop ();
		}


	}



}
