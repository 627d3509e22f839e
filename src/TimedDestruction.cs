/*
 * Destroys its object once lifeTime seconds have passed, optionally waiting until the object is
 * off screen.
 */
using UnityEngine;

[System.Serializable]
public class TimedDestruction : MonoBehaviour
{
	public float lifeTime = 3.0f;
	public bool onlyIfNotVisible = false;
	
	bool ReadyToDestroy;
	
	public virtual void  Start (){
	    // Turns the duration into an absolute deadline measured against Time.time.
	    lifeTime += Time.time;
	    ReadyToDestroy = true;
	}
	public virtual void  OnBecameInvisible (){
	    if (onlyIfNotVisible) ReadyToDestroy = true;
	}
	
	public virtual void  OnBecameVisible (){
	    if (onlyIfNotVisible) ReadyToDestroy = false;
	}
	
	public virtual void  Update (){
	    if (Time.time > lifeTime)
	    {
			if(ReadyToDestroy)
			{
	        	Destroy (gameObject);
			}
	    }
	}
}
