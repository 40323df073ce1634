/*
 * Button handler that asks the UnityAdsImplement on the scene object named GPA to show a rewarded
 * ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class getcoinsbutton : MonoBehaviour
{
    public GameObject _freeCoinsBtn;


	void Start () 
    {
	
	}

	void Update () 
    {	
	}

	public void Btn_GetFreeCoins()
	{
		GameObject.Find ("GPA").GetComponent<UnityAdsImplement>().ShowRewardedAd ();
		
	}

}
