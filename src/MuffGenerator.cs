/*
 * Spawns one muff copy at this object's pose on Activate, or at Start when activateOnAwake is set.
 */
using UnityEngine;

[System.Serializable]
public class MuffGenerator : MonoBehaviour { 
public GameObject muff;
public float muffSpeed = 1.0f;
public Vector3 muffRotation;
public bool activateOnAwake;
private float nextFire = 0.0f;


public virtual void Start ()
{	
	if (activateOnAwake) Activate();
}

public virtual void Activate ()
{
	GameObject muffInstance = (GameObject) Instantiate(muff, transform.position, transform.rotation);	
	
	
	muffInstance.SetActive(true);
	muffInstance.transform.Rotate(muffRotation);
	// Velocity follows this object's forward axis, so muffRotation turns the copy without changing
	// its heading.
	if (muffInstance.rigidbody) muffInstance.rigidbody.velocity = transform.forward * muffSpeed;
}
}
