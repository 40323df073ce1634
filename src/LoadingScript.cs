/*
 * Loading screen that, once opened, waits loadDelay seconds and then loads the gameplay scene.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {

	public int loadDelay = 2;
	// Use this for initialization
	void Start () {
	
	}

	public void open()
	{
		gameObject.SetActive(true);
		this.Invoke("loadGameplayScene", loadDelay);		
	}

	public void close()
	{
		gameObject.SetActive(false);

	}

	public void loadGameplayScene()
	{
		Methods.loadScene(1);
	}
}
