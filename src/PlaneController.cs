/*
 * Finds the child named Plane in Start, and when an object named collider_03 enters this trigger,
 * sets started on that child's BezierController.
 */
using UnityEngine;

public class PlaneController : MonoBehaviour {
	private GameObject plane;
	// Use this for initialization
	void Start () {
		plane = transform.FindChild ("Plane").gameObject;
	}
	void OnTriggerEnter(Collider other){
		if (other.name == "collider_03") {
			if(plane!=null){
				plane.GetComponent<BezierController>().started = true;
			}
		}
	}
}
