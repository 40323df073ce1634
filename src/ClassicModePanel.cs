/*
 * Level-select panel for the classic mode. It shows the player's cash and pages through three
 * groups of level buttons. For a pressed level it fills in the reward, enemies per wave and total
 * enemies from a fixed table of 27 levels. A level the player has opened is also stored as the
 * current and selected level, and the Play button appears; Play hides this panel and hands over to
 * the loading screen. Closing returns to the mode panel, and paging may show an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassicModePanel : MonoBehaviour
{
	public Text txtCash;
	public ModePanelScript modepanelscript;
	public LoadingScript loading;
	public GameObject Playnow;
	public Text reward; 
	public Text totalenemies;
	public Text enemiesperwave;
	public GameObject page1;
	public GameObject page2;
	public  GameObject page3;
	/// <summary>
	/// Current page, 1 to 3. It starts at 1, and only nextPage and backPage change it, each
	/// clamping it back into that range.
	/// </summary>
	int index = 1;
	void Start()
	{
		if (index == 1) {
			page1.SetActive (true);
			page2.SetActive (false);
			page3.SetActive (false);
		} else if (index == 2) {
			page1.SetActive (false);
			page2.SetActive (true);
			page3.SetActive (false);
		} else if (index == 3) {
			page1.SetActive (false);
			page2.SetActive (false);
			page3.SetActive (true);
		}
		Playnow.SetActive (false);

	}
	void OnEnable()
	{
		// Opening this panel by any route marks the session as classic mode.
		GC.selectedMode = GC.GameMode.Classic;
		// Each time the panel opens, the detail texts are cleared and Play is hidden, so a level
		// picked on an earlier visit is neither shown nor playable until a button is pressed
		// again.
		reward.text = string.Empty;
		enemiesperwave.text = string.Empty;
		totalenemies.text = string.Empty;
		Playnow.SetActive (false);
	}

	void Update()
	{
		// Refreshed every frame so that cash changes made elsewhere appear at once.
		txtCash.text = PreferenceManager.PlayerCash.ToString();
	}

	public void open()
	{
		gameObject.SetActive(true);
	}

	public void close()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

		gameObject.SetActive(false);
		// The mode panel is shown again after this one hides, so close acts as a back step.
		modepanelscript.show();
	}

	/// <summary>
	/// The parameter index hides the page field of the same name, so pressing a level never changes
	/// the visible page. Values 1 to 27 each pick a row of the table; any other value leaves the
	/// three texts as they were.
	/// </summary>
	public void button(int index)
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

		if (index == 1) {
			reward.text = "25";
			enemiesperwave.text = "3";
			totalenemies.text = "3";
		} 
		else if(index == 2)
		{
			reward.text = "40";
			enemiesperwave.text = "3";
			totalenemies.text = "6";

		}
		else if(index == 3)
		{
			reward.text = "60";
			enemiesperwave.text = "4";
			totalenemies.text = "8";

		}
		else if(index == 4)
		{
			reward.text = "80";
			enemiesperwave.text = "4";
			totalenemies.text = "12";

		}
		else if(index == 5)
		{
			reward.text = "100";
			enemiesperwave.text = "3";
			totalenemies.text = "15";

		}
		else if(index == 6)
		{
			reward.text = "120";
			enemiesperwave.text = "4";
			totalenemies.text = "16";

		}
		else if(index == 7)
		{
			reward.text = "140";
			enemiesperwave.text = "4";
			totalenemies.text = "20";

		}
		else if(index == 8)
		{
			reward.text = "150";
			enemiesperwave.text = "4";
			totalenemies.text = "24";

		}
		else if(index == 9)
		{
			reward.text = "170";
			enemiesperwave.text = "3";
			totalenemies.text = "27";

		}
		else if(index == 10)
		{
			reward.text = "190";
			enemiesperwave.text = "4";
			totalenemies.text = "28";

		}
		else if(index == 11)
		{
			reward.text = "200";
			enemiesperwave.text = "5";
			totalenemies.text = "30";

		}
		else if(index == 12)
		{
			reward.text = "220";
			enemiesperwave.text = "4";
			totalenemies.text = "32";

		}
		else if(index == 13)
		{
			reward.text = "250";
			enemiesperwave.text = "5";
			totalenemies.text = "35";

		}
		else if(index == 14)
		{
			reward.text = "275";
			enemiesperwave.text = "4";
			totalenemies.text = "36";

		}
		else if(index == 15)
		{
			reward.text = "290";
			enemiesperwave.text = "5";
			totalenemies.text = "40";

		}
		else if(index == 16)
		{
			reward.text = "300";
			enemiesperwave.text = "5";
			totalenemies.text = "45";

		}
		else if(index == 17)
		{
			reward.text = "320";
			enemiesperwave.text = "5";
			totalenemies.text = "50";

		}
		else if(index == 18)
		{
			reward.text = "350";
			enemiesperwave.text = "5";
			totalenemies.text = "55";

		}
		else if(index == 19)
		{
			reward.text = "400";
			enemiesperwave.text = "5";
			totalenemies.text = "60";

		}
		else if(index == 20)
		{
			reward.text = "420";
			enemiesperwave.text = "4";
			totalenemies.text = "64";

		}
		else if(index == 21)
		{
			reward.text = "450";
			enemiesperwave.text = "5";
			totalenemies.text = "65";

		}
		else if(index == 22)
		{
			reward.text = "475";
			enemiesperwave.text = "5";
			totalenemies.text = "70";

		}
		else if(index == 23)
		{
			reward.text = "500";
			enemiesperwave.text = "5";
			totalenemies.text = "75";

		}
		else if(index == 24)
		{
			reward.text = "520";
			enemiesperwave.text = "4";
			totalenemies.text = "80";

		}
		else if(index == 25)
		{
			reward.text = "530";
			enemiesperwave.text = "5";
			totalenemies.text = "85";

		}
		else if(index == 26)
		{
			reward.text = "550";
			enemiesperwave.text = "5";
			totalenemies.text = "90";

		}
		else if(index == 27)
		{
			reward.text = "600";
			enemiesperwave.text = "5";
			totalenemies.text = "100";

		}
		// Only levels up to PreferenceManager.OpenedLevel become playable. For example, with
		// OpenedLevel 5, pressing level 7 still shows reward 140 and 20 total enemies, but Play is
		// hidden and the current and selected level stay unchanged.
		if(index <= PreferenceManager.OpenedLevel)
		{
			GC.CURRENT_LEVEL = index;
			PreferenceManager.SelectedLevel = index;
			Playnow.SetActive (true);
		}
		else
			Playnow.SetActive (false);
	}


	public void playNow()
	{ 
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();

		gameObject.SetActive(false);
		// The level choice was already stored by button(), which is the only method here that
		// shows Play.
		loading.open();

	}

	public void nextPage()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
		// The int overload of Random.Range excludes its upper bound, so randomnumber is 1 to 5.
		// The interstitial is requested on 2 of those 5 values, about 40% of page turns.
		int randomnumber = UnityEngine.Random.Range (1, 6);

		if (randomnumber == 1  || randomnumber == 4) {
			GameObject.Find ("GPA").GetComponent<GoogleMobileAdsImplement> ().ShowInterstitial ();
		}
		index++;
		// Clamp at the last page: pressing next on page 3 keeps page 3 showing, though the ad roll
		// above has already happened.
		if (index > 3) {
			index = 3;
		}
		if (index == 1) {
			page1.SetActive (true);
			page2.SetActive (false);
			page3.SetActive (false);
		} else if (index == 2) {
			page1.SetActive (false);
			page2.SetActive (true);
			page3.SetActive (false);
		} else if (index == 3) {
			page1.SetActive (false);
			page2.SetActive (false);
			page3.SetActive (true);
		}

	}
	public void backPage()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().OnButtonClick();
		int randomnumber = UnityEngine.Random.Range (1, 6);
		// Values 2 and 3 give the same 2-in-5 chance as nextPage.
		if (randomnumber == 3  || randomnumber == 2) {
			GameObject.Find ("GPA").GetComponent<GoogleMobileAdsImplement> ().ShowInterstitial ();
		}
		index--;
		// Clamp at the first page, mirroring nextPage.
		if (index < 1) {
			index = 1;
		}
		if (index == 1) {
			page1.SetActive (true);
			page2.SetActive (false);
			page3.SetActive (false);
		} else if (index == 2) {
			page1.SetActive (false);
			page2.SetActive (true);
			page3.SetActive (false);
		} else if (index == 3) {
			page1.SetActive (false);
			page2.SetActive (false);
			page3.SetActive (true);
		}
	}



}
