using UnityEngine;
using System;

// Show Parts
[Serializable]
public class ShowBike : MonoBehaviour {

public virtual void Start() {
  GameObject[] Bike = GameObject.FindGameObjectsWithTag("BikeParts");		// Preparing part Show animation for all bike parts
  foreach (GameObject part in Bike) {
  part.SendMessage("ShowParts", SendMessageOptions.DontRequireReceiver);
  }
  // Runs once. Only this component is removed, after every BikeParts object has been told to
  // ShowParts.
  Destroy(this);
}
public virtual void Main () {

}
}
