/*
 * Runs one weapon as a small state machine. initiateWeapon fills the magazine and starts
 * weaponRoutine, which acts on weaponState once per frame. setState and reload change that state
 * from outside. Firing spends a bullet, raycasts from the camera and waits fireRate; reloading
 * waits reloadTime and then refills. The HUD is looked up on first use and kept showing the bullet
 * count and reload indicator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WeaponScript : MonoBehaviour {

    [Header("Weapon Properties")]
    public GameObject bloodsplatter;
    public bool hasZoom;
    [Range(10, 60)]
    public float maxZoomFov;
    public int bulletDamage;
    public int totalBullets;
    public float fireRate;
    public float reloadTime;
    [Space(5)]
    public Transform t_gameCamera;
    public LayerMask enemyLayer;
    public WeaponAnimationScript animScript;
    int currentBullets;
    GC.WeaponState weaponState;
    RaycastHit outHit;
    bool isHit;

    const float RAY_DISTANCE = 100f;

	void Start ()
    {
	}

    void onEnable ()
    {
        
    }

    WeaponScript currentWeapon;
    HudScript hud;
    /// <summary>
    /// Finds the scene's HudScript on first access and reuses it afterwards.
    /// </summary>
    HudScript HUD
    {
        get
        {
            if(hud == null)
            {
                hud = FindObjectOfType<HudScript>();
            }
            return hud;
        }
    }

    public void initiateWeapon ()
    {
        currentBullets = totalBullets;
        HUD.updateBulletText(currentBullets, totalBullets);
        // The object must be active before StartCoroutine, or the coroutine cannot start.
        this.gameObject.SetActive(true);
        StartCoroutine("weaponRoutine");
    }

    public void setState (GC.WeaponState state)
    {
        // A reload cannot be interrupted: while in Reload every request is ignored until
        // weaponRoutine picks the next state.
        if (weaponState != GC.WeaponState.Reload)
        {
            weaponState = state;
        }
    }

    public void reload ()
    {
        if (weaponState == GC.WeaponState.Reload)
            return;
        // A full magazine skips reloading, so 30 of 30 stays as it is.
        if (currentBullets != totalBullets)
            setState(GC.WeaponState.Reload);
    }

    IEnumerator weaponRoutine ()
    {
        while (true)
        {
            switch (weaponState)
            {
                case GC.WeaponState.Firing:
                    // One bullet is spent on each pass through Firing, and fireRate is the delay
                    // passed to Methods.timerRoutine afterwards.
                    currentBullets--;
                    animScript.playAnimation(GC.WeaponState.Firing);
                    HUD.updateBulletText(currentBullets, totalBullets);
                    fireLogic();
                    yield return StartCoroutine(Methods.timerRoutine(fireRate));

                    // A reload asked for during the wait is kept.
                    if (currentBullets == 0)
                        weaponState = GC.WeaponState.Reload;
                    else if (weaponState != GC.WeaponState.Reload)
                        checkIdleState();
                    break;
                case GC.WeaponState.Reload:
                    HUD.showReload(true);
                    animScript.playAnimation(GC.WeaponState.Reload);
                    yield return StartCoroutine(Methods.timerRoutine(reloadTime));
                    HUD.showReload(false);
                    currentBullets = totalBullets;
                    HUD.updateBulletText(currentBullets, totalBullets);
                    // After a refill, a still-held fire input goes straight back to Firing.
                    checkIdleState();
                    break;
                default:
                    break;
            }
            // Yields once a frame so an Idle state does not loop forever without yielding.
            yield return null;
        }
    }

    void checkIdleState ()
    {
        if (GC.isFireDown)
            weaponState = GC.WeaponState.Firing;
        else
        {
            weaponState = GC.WeaponState.Idle;
            animScript.playAnimation(GC.WeaponState.Idle);
        }
    }

    void fireLogic ()
    {
        // Only colliders on enemyLayer within RAY_DISTANCE (100 units) along the camera's forward
        // direction count as hits.
        isHit = Physics.Raycast(new Ray(t_gameCamera.position, t_gameCamera.forward), out outHit, RAY_DISTANCE, enemyLayer);
        if (isHit)
        {
            // A head hit plays both sounds, because the enemyHead tag also passes the check below.
            if (outHit.collider.tag == "enemyHead")
            {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().headshootssss();
            }
            if (outHit.collider.tag == "Enemy" || outHit.collider.tag == "enemyHead")
            {
                GameObject.Find("SoundManager").GetComponent<SoundManager>().enemyisdead();
                Instantiate(bloodsplatter, outHit.point, Quaternion.identity);
            }
            // Runs for any hit collider, tagged or not, and expects it to carry an
            // EnemyBodyPartScript.
            outHit.collider.GetComponent<EnemyBodyPartScript>().takHit(bulletDamage);
        }
    }
}
