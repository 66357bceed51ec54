/*
 * Scrolls the object left two units per second while static canMove is true.
 */
using UnityEngine;

public class move : MonoBehaviour {

	public float treeSpeed;
	public static bool canMove = true;


	void Start () {
	
	
	}

	void FixedUpdate(){

		if (canMove) {
						
						treeSpeed = Time.deltaTime * -2;

						gameObject.transform.Translate (treeSpeed, 0, 0);
				}
	}
}
