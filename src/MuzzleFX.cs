/*
 * Flickers a muzzle flash by picking a new random scale and z rotation every frame.
 */
using UnityEngine;

[System.Serializable]
public class MuzzleFX : MonoBehaviour { 
public float scaleParam = 0.5f;
public Vector3 scaleVector = Vector3.one;
public float rotationSpeed = 0.5f;

public virtual void Update () 
{
	// With scaleParam 0.5 the scale factor falls between 0.5 and 1.5.
	transform.localScale = scaleVector*Random.Range(scaleParam, scaleParam*3);
	Vector3 angles = transform.localEulerAngles;
	angles.z = Random.Range(0f, 90*rotationSpeed);
	transform.localEulerAngles = angles;
}
}
