/*
 * Applies weapon hits to the object it sits on: a hit can leave a decal, push the rigidbody and
 * wear down durability until the object is swapped for a wreck. Both applyDamage overloads route
 * durability loss through decDurability, which owns that destroy step.
 */
using UnityEngine;

[System.Serializable]
[UnityEngine.AddComponentMenu ("EasyWeapons/Material Generic ")]
public class MaterialGeneric : MonoBehaviour
{
	public MaterialType type;
	public float durability;
	public float physicReactivity = 10;
	public GameObject wreck;
	public GameObject decal;
	
	public virtual void  applyDamage ( float amount ,  RaycastHit hitInfo ,  bool createDecals  ){
		// ---------------------
		// Добавлят декаль на поверхность объекта
		
		if(decal)
		{
			if(createDecals)
			{
				GameObject newDecal = (GameObject)Instantiate(decal, hitInfo.point, decal.transform.rotation);
				newDecal.SetActive(true);
				
				// Небольшой сдвиг, который позволяет избежать эффекта surface aliasing
				newDecal.transform.rotation = Quaternion.FromToRotation(Vector3.forward, hitInfo.normal);						
				// After the rotation the local z axis is the surface normal, so this lifts the
				// decal 0.01 units off the surface.
				newDecal.transform.Translate(new Vector3(0, 0, 0.01f));
				
				// Делает проекцию дочерним объектом
				newDecal.transform.parent =	gameObject.transform;
			}
		}
		else
		{
			Debug.Log("Decal object is missed! Check: "+gameObject.name);
		}
		// ---------------------
		
		switch (type)
		{
		case MaterialType.basic:
			return;
		case MaterialType.destructable:
			decDurability(amount);
			break;
		case MaterialType.reactive:
			if(	rigidbody)
			{
				// Reflecting the normal about itself reverses it, so the push goes into the
				// surface, scaled by amount times physicReactivity.
				rigidbody.AddForceAtPosition(Vector3.Reflect(hitInfo.normal, hitInfo.normal) * amount * physicReactivity, hitInfo.point);
			}
			break;
		case MaterialType.reactive_destructable:
			decDurability(amount);
			if(	rigidbody )
			{
				rigidbody.AddForceAtPosition(Vector3.Reflect(hitInfo.normal, hitInfo.normal) * amount * physicReactivity, hitInfo.point);
			}
			break;
		}
	}
	
	/// <summary>
	/// With no hit point there is no decal or force, so the reactive type is unaffected here.
	/// </summary>
	public virtual void  applyDamage ( float amount  ){		
		switch (type)
		{
		case MaterialType.basic:
			return;
		case MaterialType.destructable:
		case MaterialType.reactive_destructable:
			decDurability(amount);
			break;
		}
	}
	
	public virtual void  decDurability ( float amount  ){
		// The test is strictly greater, so durability 10 and a hit of 10 destroys the object
		// instead of leaving 0.
		if(durability > amount)
		{
			durability = durability - amount;
		}
		else
		{
			if(wreck)
			{
				GameObject newWreck = (GameObject)Instantiate(wreck, transform.position, transform.rotation);
				newWreck.SetActive(true);
			}
			Destroy(gameObject);
		}
	}
	
	public virtual void  incDurability ( float amount  ){		
		durability = durability + amount;
	}
}
