using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps one weapon from weaponList active. index follows StoreRecord.selectedGun (guns 1 to 5, so
/// index is selectedGun - 1) and chooses the entry that setWeapon starts.
/// </summary>
public class WeaponController : MonoBehaviour {

    public List<WeaponScript> weaponList;
    public HudScript hud;

    WeaponScript currentWeapon;
    int index;

    void Start ()
    {
        index = StoreRecord.selectedGun - 1;
        setWeapon();
    }
	
	void Update ()
    {
        // SwithButton acts as a one-shot request and is cleared here so one press switches once.
        // setWeapon runs after SwitchGun so the newly active weapon is the one started.
        if(StoreRecord.SwithButton == 1)
        {
            SwitchGun();
            StoreRecord.SwithButton = 0;
            StoreRecord.Swapflag = true;
            setWeapon();
        }

        // Holding D wipes all PlayerPrefs, in the editor only.
#if UNITY_EDITOR
        if (Input.GetKey(KeyCode.D))
        {
            PlayerPrefs.DeleteAll();
            Debug.Log("deleted");
        }
#endif
    }

    void setWeapon ()
    {
        currentWeapon = weaponList[index];
        currentWeapon.initiateWeapon();
        hud.enableZoom(currentWeapon.hasZoom, currentWeapon.maxZoomFov);
    }
    public void OnFireStart()
    {
        currentWeapon.setState(GC.WeaponState.Firing);
    }

    public void OnFireEnd()
    {
    }

    public void OnReload ()
    {
        currentWeapon.reload();
    }

    public void SwapFun()
    {
    }

    public void SwitchGun()
    {
        Debug.Log("switchgunfunction");
        index = StoreRecord.selectedGun - 1;
        Debug.Log("index" + index);

        // Steps to the next bought gun in the order 1 to 4, and wraps to 0 when no later one is
        // bought. For example, from 1 with only L96A1 bought, index becomes 3.
        if (index < StoreRecord.UnlockedWeapon)
        {
            if(index == 0)
            {
                if(StoreRecord.AK47Bought == 1)
                {
                    index = 1;
                }
                else if(StoreRecord.F2000Bought == 1)
                {
                    index = 2;
                }
                else if (StoreRecord.L96A1Bought == 1)
                {
                    index = 3;
                }
                else if (StoreRecord.M21Bought == 1)
                {
                    index = 4;
                }
                else
                {
                    index = 0;
                }
            }
            else if(index == 1)
            {
                if (StoreRecord.F2000Bought == 1)
                {
                    index = 2;
                }
                else if (StoreRecord.L96A1Bought == 1)
                {
                    index = 3;
                }
                else if (StoreRecord.M21Bought == 1)
                {
                    index = 4;
                }
                else
                {
                    index = 0;
                }
            }
            else if(index == 2)
            {
                if (StoreRecord.L96A1Bought == 1)
                {
                    index = 3;
                }
                else if (StoreRecord.M21Bought == 1)
                {
                    index = 4;
                }
                else
                {
                    index = 0;
                }
            }
            else if(index == 3)
            {
                if (StoreRecord.M21Bought == 1)
                {
                    index = 4;
                }
                else
                {
                    index = 0;
                }
            }
            else if(index == 4)
            {
                index = 0;
            }
        }
        else if(index == StoreRecord.UnlockedWeapon)
        {
            index = 0;
        }
        SwitchGun(index);
    }

    // Enable Disable Meth.
    public void SwitchGun(int indx)
    {
        // indx must be a valid weaponList position; the prefs store it as gun number indx + 1. Every
        // weapon is disabled first so only one stays active.
        for (int i = 0; i < weaponList.Count; i++)
        {
            weaponList[i].gameObject.SetActive(false);
        }

        StoreRecord.selectedGun = indx + 1;
        StoreRecord.EquipedGun = indx + 1;
        
        weaponList[indx].gameObject.SetActive(true);

        Debug.Log("EquipedGun" + indx);
    }
}
