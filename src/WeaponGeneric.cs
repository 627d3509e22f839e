using UnityEngine;

/// <summary>
/// The weapon: each Fire1 press spends a round, sets off the effects on the weapon and its
/// children and damages the surface that its ray meets. WeaponAnimation follows weaponStatus.
/// </summary>
[System.Serializable]
public class WeaponGeneric : MonoBehaviour
{
	public WeaponStatus weaponStatus;
	public AmmoHolder ammo = new AmmoHolder();
	public float damage;
	public bool createDecals = true;

	public virtual void Update ()
	{
		// A magazine change reports reload for one frame.
		if (ammo.inReload)
		{
			ammo.inReload = false;
			weaponStatus = WeaponStatus.reload;
		}
		else if (Input.GetButtonDown("Fire1")) Fire();
		else weaponStatus = WeaponStatus.idle;
	}

	public virtual void Fire ()
	{
		if (!ammo.isEnoughAmmo()) return;
		ammo.decAmmo();
		weaponStatus = WeaponStatus.fire;
		// WeaponFX and MuffGenerator on the weapon and its children go off.
		BroadcastMessage("Activate", SendMessageOptions.DontRequireReceiver);
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit))
		{
			MaterialGeneric material = (MaterialGeneric) hit.collider.GetComponent(typeof(MaterialGeneric));
			if (material) material.applyDamage(damage, hit, createDecals);
		}
	}

	// Sent by SimplePickup.
	public virtual void AddAmmoToWeapon (int amount)
	{
		ammo.addHolder(amount);
	}
}
