/*
 * Spawns eight scoreCollider copies, one per frame, at x 6 to 27 and integer y -1 to 1.
 */
using UnityEngine;

public class ScoreCollider : MonoBehaviour {
	public GameObject scoreCollider;
	float x = 2f;
	

	void Update () {


		
		var tree1 = Random.Range(-1, 2);
		if(x<10){
			Instantiate (scoreCollider, new Vector3(x*3 ,tree1, 0), Quaternion.identity);
			x++;
		}
	}

}
