/*
 * Spawns eight tree copies over eight frames at x 6 to 27 with random y.
 */
using UnityEngine;

public class treeScript : MonoBehaviour {

	public GameObject tree;
	float x = 2;
	
	void Update () {

		var tree1 = Random.Range(-1f, 2f);

		if(x<10){
			Instantiate (tree, new Vector3(x*3 ,tree1, 0), Quaternion.identity);
			x++;
		}
		
		Debug.Log(x);
	}
}
