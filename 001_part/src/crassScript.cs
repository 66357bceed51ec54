using UnityEngine;

public class crassScript : MonoBehaviour {

	public GameObject tree;

	float x = -2.5f;


	void Update () {
		
		
		// Thirteen pieces, x from -2.5 to 9.5, placed at -7.5 to 28.5, three apart.
		if(x<10){
			Instantiate (tree, new Vector3(x*3 ,-2.304995f, 0), Quaternion.identity);
			x++;
		}
	}
}
