/*
 * Every 1.5 seconds, while static canInstantiate is set, spawns a tree and a score trigger at x 4
 * with random height, plus grass at x 5.5.
 */
using UnityEngine;

public class throwTree : MonoBehaviour
{

	float startTime;
	float throwTime;
	public float timeRate = .1f;
	public GameObject tree;
	public GameObject scoreCollision;
	public GameObject grass;
	
	// Use this for initialization
	void Start () {
	
		startTime = Time.time;
		throwTime = startTime;
	}

	public static bool canInstantiate;
	
	// Update is called once per frame
	void FixedUpdate () {
		startTime = Time.time;
		// throwTime advances even when spawning is off, so resuming waits for the next 1.5 second
		// mark.
		if (startTime - throwTime >= 1.5) {
						throwTime = startTime;
			var tree1 = Random.Range(-0.5f, 2.5f);
			
			if(canInstantiate){
			
			
			Instantiate (tree, new Vector3(4f ,tree1, 0), Quaternion.identity);
			Instantiate (scoreCollision, new Vector3(4f ,tree1, 0), Quaternion.identity);
			Instantiate(grass, new Vector3(5.5f, -2.345931f, 0), Quaternion.identity);
			}
			

				}
	}
}
