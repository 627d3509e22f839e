/*
 * Two serializable AI kinds with fixed values: Recond is 0 and Attacker is 1.
 */
using UnityEngine;
using System;

[Serializable]
public enum AItype
{
	Recond = 0,
	Attacker = 1
}
