/*
 * Serializable weapon states with fixed values: none, idle, fire and reload are 0 to 3.
 */
using UnityEngine;
using System;

[Serializable]
public enum WeaponStatus
{
	none	=0,
	idle	=1,
	fire	=2,
	reload	=3,
}
