/*
 * Plays legacy Animation clips to match the weaponStatus of the WeaponGeneric on the same object,
 * read every frame.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof(Animation))]
[RequireComponent(typeof(WeaponGeneric))]
[AddComponentMenu ("EasyWeapons/WeaponFX/Weapon Animation ")]
public class WeaponAnimation : MonoBehaviour
{
	public AnimationClip idleAnimation;
	public AnimationClip fireAnimation;
	public AnimationClip reloadAnimation;
	
	private WeaponGeneric weaponScript;
	private WeaponStatus weaponStatus;
	
	public virtual void Start ()
	{
		weaponScript = (WeaponGeneric) gameObject.GetComponent(typeof(WeaponGeneric));
	}
	
	public virtual void Update ()
	{
		// Last frame's status is kept so the idle clip is queued only on entering idle, after
		// other clips complete.
		WeaponStatus lastStatus = weaponStatus;
		weaponStatus = weaponScript.weaponStatus;
	
		if (animation)
		{
			switch (weaponStatus)
			{
				case WeaponStatus.idle: if (idleAnimation && lastStatus != WeaponStatus.idle) animation.CrossFadeQueued(idleAnimation.name, 0.3f, QueueMode.CompleteOthers); break;
				case WeaponStatus.fire: if (fireAnimation) 
				{
					// Rewinding a clip that is still playing restarts it, so each frame in fire
					// status replays the shot from the start.
					if (animation.IsPlaying(fireAnimation.name)) animation.Rewind (fireAnimation.name);
					animation.Play(fireAnimation.name); 
				}; break;
				case WeaponStatus.reload: if (reloadAnimation) animation.Play(reloadAnimation.name); break;
			}
		}
	}
}
