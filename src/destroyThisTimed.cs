using UnityEngine;

//Destroy this gameobject in certain time.
[System.Serializable]
public class destroyThisTimed : MonoBehaviour {
public float destroyTime = 5;

void Start () {
  // destroyTime is read only here, so changing it after Start has no effect; the value is in
  // seconds.
  Destroy (gameObject, destroyTime);
}

void Update () {
}
}
