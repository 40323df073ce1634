/*
 * In-game HUD that shows the ammo count, flashes a reload prompt, maps a zoom scrollbar to the
 * game camera's field of view, and opens the pause panel while freezing game time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HudScript : MonoBehaviour {

	public Text bullets;
	public Text reload;
	public float reloadFlickerRate;
	public GameObject pausePanel;
	public Camera gameCamera;
	public Scrollbar zoomBar;



	private float maxZoom;




	// Use this for initialization
	void Start () 
	{
		showReload(false);

	}

	public void setHudActive(bool flag)
	{
		gameObject.SetActive(flag);
	}

	public void enableZoom(bool flag, float pMaxZoom)
	{
		if(flag)
		{
			// The listener reads maxZoom on every later scrollbar change, so the latest value
			// passed here is the one used.
			zoomBar.onValueChanged.AddListener(OnZoomValueChanged);
			maxZoom = pMaxZoom;
		}
		zoomBar.gameObject.SetActive(flag);
	}

	void OnZoomValueChanged(float sliderValue)
	{
		// A value of 0 gives the default 60 degrees and 1 gives maxZoom; with maxZoom 20, a value
		// of 0.5 gives 40.
		gameCamera.fieldOfView = Mathf.Lerp(60f, maxZoom, sliderValue);
	}


	public void OnPauseClicked()
	{

		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
		GameObject.Find("GPA").GetComponent<UnityAdsImplement>().showAd();
		pausePanel.SetActive(true);
		Time.timeScale = 0;
	}

	public void updateBulletText(int current, int total)
	{
		bullets.text = current.ToString() + "/" + total.ToString();
	}

	public void showReload(bool flag)
	{
		if(flag)
			StartCoroutine("reloadAnim");
		else
		{
			StopCoroutine("reloadAnim");
			// The text is hidden after stopping, so the flicker never leaves the prompt showing.
			reload.enabled = false;
		}
	
	}

	IEnumerator reloadAnim()
	{
		while(true)
		{
			reload.enabled = !reload.enabled;
			yield return StartCoroutine(Methods.timerRoutine(reloadFlickerRate));
		
		}
	}
}
