/*
 * Four serializable material kinds, with fixed values from basic at 0 to reactive_destructable at
 * 3.
 */
using System;
using UnityEngine;

[Serializable]
public enum MaterialType
{
	basic					= 0,
	reactive				= 1,
	destructable			= 2,
	reactive_destructable	= 3
}
