/*
 * Settings panel that loads the saved sound and music flags into two toggles when it opens and
 * writes each toggle change back to PreferenceManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour {

	public Toggle sound;
	public Toggle music;
	public MenuScript MainMenu;
	
	// Use this for initialization
	void Start () {
		
	}

	public void open()
	{
		// The toggles are set before the panel is activated so they show the saved values. If
		// their change events call the handlers below, setting isOn to a new value also plays the
		// click and saves that value.
		setToggleStates();
		gameObject.SetActive(true);
	}

	public void close()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

		MainMenu.show();

		gameObject.SetActive(false);
	}

	public void OnSoundToggle(bool flag)
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

		PreferenceManager.SoundEnabled = flag;
	}

	public void OnMusicToggle(bool flag)
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

		PreferenceManager.MusicEnabled = flag;
	}

	void setToggleStates()
	{
		sound.isOn = PreferenceManager.SoundEnabled;
		music.isOn = PreferenceManager.MusicEnabled;
	}

}
