/*
 * Right-click toggles between the knife and shotgun objects and mirrors the choice into the Guns
 * flags.
 */
using UnityEngine;

public class WeaponSwitching : MonoBehaviour {

	public GameObject knife;
	public GameObject shotgun;
	public GameObject player;
	public Guns guns;
	void Start () {
		guns = player.GetComponent<Guns>();
	}

	void Update () 
	{
		if(Input.GetMouseButtonDown(1))
		{
			SwapWeapons();
		}
	}

	void SwapWeapons()
	{
		// Until shotgunAcquired is set, every click falls to the else branch, so the knife stays
		// out.
		if(knife.activeSelf && guns.shotgunAcquired)
		{
			knife.SetActive(false);
			shotgun.SetActive(true);
			guns.canShoot = true;
			guns.hasShotgun = true;
			guns.hasKnife = false;
			guns.canStab = false;

		}
		else
		{
			knife.SetActive(true);
			shotgun.SetActive(false);
			guns.canStab = true;
			guns.hasKnife = true;
			guns.hasShotgun = false;
			guns.canShoot = false;
		}
	}
}
