/*
 * Animates a line trace: after an ActivityTime delay, the end point's z grows by speed each frame
 * from minZ to maxZ, then the object disables itself and OnEnable restarts the cycle.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof(LineRenderer))]
public class TraceFX : MonoBehaviour
{
	public float ActivityTime = 0.1f;
	public float minZ = 0;
	public float maxZ = 1;
	public float speed;
	
	private LineRenderer Trace;
	private float RemainActivityTime; 
	
	private float z;

	
	public virtual void Start ()
	{
		Trace = (LineRenderer) gameObject.GetComponent(typeof(LineRenderer));
		z = minZ;
		RemainActivityTime = Time.time + ActivityTime;
	}
	
	public virtual void Update () 
	{
		if (RemainActivityTime <= Time.time) 
		{ 
			// The step is per frame: minZ 0, maxZ 1 and speed 0.25 give four growth frames, then
			// the object is disabled.
			if (z < maxZ) z += speed; 
				else 
				{ 
					z = minZ;
					gameObject.SetActive (false);
					RemainActivityTime = Time.time + ActivityTime;
				}
			Trace.SetPosition(1, new Vector3 (0, 0, z));
		}
	}
	
	public virtual void OnEnable ()
	{
		z = minZ;
		RemainActivityTime = Time.time + ActivityTime;
	}
}
