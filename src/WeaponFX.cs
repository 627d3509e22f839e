/*
 * Briefly shows effect objects: each weaponFX entry switches its FXObject on when activated and
 * off once ActivityTime passes, while WeaponFX activates all entries together and checks their
 * expiry each frame.
 */
using UnityEngine;

[System.Serializable]
public class weaponFX
{
	public string caption;
	public GameObject FXObject;
	public bool randomize;
	public bool resetTransform;
	public float ActivityTime = 0.1f;

	private float RemainActivityTime; 
	
	public virtual void Init () {}
	public virtual void Process ()
	{
		if (RemainActivityTime <= Time.time) SetFXActive(false);
	}
	public virtual void Activate ()
	{
		bool active = true;
		// Integer Random.Range excludes the upper bound and returns -1 or 0, so a randomized
		// effect stays hidden about half the time.
		if (randomize) if (Random.Range (-1, 1) < 0) active = false;
		RemainActivityTime = Time.time + ActivityTime;
		SetFXActive(active);
	}
	public virtual void SetFXActive (bool active)
	{
		if (FXObject)
		{
			FXObject.SetActive(active);
		}
	}
}

[System.Serializable]
[AddComponentMenu ("EasyWeapons/WeaponFX/Weapon FX Manager")]
public class WeaponFX : MonoBehaviour
{
	public weaponFX[] FXs;

	public virtual void Start () 
	{
		for (int i = 0; i < FXs.Length; i++)
		{
			// Only resetTransform entries are hidden, snapped to this object's pose and parented
			// to it.
			if (FXs[i].FXObject && FXs[i].resetTransform)	
			{
				FXs[i].FXObject.SetActive(false);
				FXs[i].FXObject.transform.position = transform.position;
				FXs[i].FXObject.transform.rotation = transform.rotation;
				FXs[i].FXObject.transform.parent = transform;
			}
		}
	}

	public virtual void Activate () 
	{
		for (int i = 0; i < FXs.Length; i++)
		{
			FXs[i].Activate();
		}

	}


	public virtual void Update () 
	{
		for (int i = 0; i < FXs.Length; i++)
		{
			FXs[i].Process();
		}

	}
}
