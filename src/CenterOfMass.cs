using UnityEngine;

public class CenterOfMass : MonoBehaviour {

	public GameObject centerOfMassObj;

	// Use this for initialization
	void Start () {
		// Set once at start, so later movement of the marker does not update it.
		GetComponent<Rigidbody2D> ().centerOfMass = transform.InverseTransformPoint (centerOfMassObj.transform.position);
	}

	// Update is called once per frame
	void Update () {

	}
}
