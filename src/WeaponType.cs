/*
 * Two serializable weapon kinds: projective is 0 and missile is 1.
 */
using System;
using UnityEngine;

[Serializable]
public enum WeaponType
{
	projective	= 0,
	missile		= 1,
}
