/*
 * Inspector record binding a key and caption to primary and secondary weapon scripts.
 */
using UnityEngine;

[System.Serializable]
public class WeaponClass
{
	public string caption;
	public WeaponGeneric weaponScript;
	public WeaponGeneric secondaryWeaponScript;
	public KeyCode activationKey;
	public bool enabled = true;
}
