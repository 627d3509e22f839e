/*
 * Spinning trigger pickup that hands ammo to the first object with the player tag to touch it,
 * then removes itself.
 */
using UnityEngine;

[System.Serializable]
public class SimplePickup : MonoBehaviour
{	
	public int ammoAmountToAdd = 1;
	public string playerTag = "Player";
	float rotationSpeed = 100;
 
	public virtual void  Start (){
		if (!collider) {
			gameObject.AddComponent("BoxCollider");
		}
		collider.isTrigger = true;
	}
	public virtual void  Update (){
		transform.Rotate(Vector3.up * Time.deltaTime * rotationSpeed);
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.CompareTag(playerTag)) {
			// Reaches the player and its children, and it is not an error if none of them has a
			// receiver.
			other.BroadcastMessage("AddAmmoToWeapon", ammoAmountToAdd, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}		
	}
}
