using UnityEngine;


/// <summary>
/// Store panel that returns to the main menu when closed.
/// </summary>
public class StoreScript : MonoBehaviour {
	public GameObject[] guns;
	public MenuScript MainMenu; 

	// Use this for initialization
	void Start () 
	{

	}

	void Update()
	{
		// In the editor only, holding D wipes all PlayerPrefs here too.
#if UNITY_EDITOR
		if(Input.GetKey(KeyCode.D))
		{
			PlayerPrefs.DeleteAll();
			Debug.Log("deleted");
		}
#endif
	}
	public void open()
	{
		gameObject.SetActive(true);

	}

	public void close()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

		MainMenu.show();
		gameObject.SetActive(false);
	}

	//=======================================================
	// BUY THE WEAPON
	//=======================================================
	public void OnBuyClicked(string item)
	{
		switch(item)
		{
		case "Pistol":
			break;
		}

	}

}
