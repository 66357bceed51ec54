/*
 * Runs the player in a tap-to-fly game: taps start a round and push the body upward, and after a
 * crash the play button reloads the scene. A "tree" trigger halts flight, scrolling and spawning
 * through the static flags on move and throwTree, then shows the score table a second later. Each
 * "s" trigger adds a point. PreStartGame picks day or night and holds the body until StartGame.
 */
using UnityEngine;

public class birdController : MonoBehaviour {
    public GUIText tableScoreGUINumber;
    public GUIText tableBestGUINumber;
	public GameObject tableScore;	
	public GameObject startObject;
	public GameObject day;
	public GameObject night;		
	public Transform mesh;
	bool canStart;
	bool canFly;
	public float force;
	public GUITexture play;
	public GUIText guiScore;
	public int Score;
	Animator anim;
	public AudioClip flapp;
	public AudioClip hit;
	public AudioClip coin;

	void Awake() {
        // Seeds the pref so later GetInt reads compare against zero.
        if (!PlayerPrefs.HasKey("HighScore"))
            PlayerPrefs.SetInt("HighScore", 0);
        }

	void Start () {
		PreStartGame();
		tableScore.SetActive(false);
		play.enabled = false;
		anim = GetComponent<Animator>();
		Score = 0;
		canStart = true;
	}


	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape)){
            Application.Quit ();           
        }

	
		
		if(Input.touchCount>0)
		{
			
			for (int i = 0; i < Input.touchCount; i++)
			{
					
				Touch touch = Input.GetTouch(i);
				
				
				// StartGame sets canFly, so the Fly call just below flaps on this same tap.
				if(touch.phase == TouchPhase.Began && canStart == true){
					
					StartGame();
				}

				if(touch.phase == TouchPhase.Began){

					Fly();
				}

				
				// play is enabled only by a crash, and canStart is already false then, so this tap
				// reloads rather than restarts.
				if(touch.phase == TouchPhase.Began && play.HitTest(touch.position)&&play.enabled == true){
					move.canMove = true;
					Application.LoadLevel("s");

					canStart = false;

					Invoke("PreStartGame", 0.5f);


				}


				

				
			}
			
		}

		if(rigidbody2D.velocity.y<0){
			mesh.eulerAngles  -= new Vector3(0,0,2);
			// eulerAngles.z wraps into 0 to 360, so nose-down reads as 330 to 359, and anything
			// between 30 and 330 is clamped to 330.
			if(mesh.eulerAngles.z<330 && mesh.eulerAngles.z>30){
				
				mesh.eulerAngles = new Vector3(0,0,330);
			}

		}
		else if(rigidbody2D.velocity.y>0){

			mesh.eulerAngles += new Vector3(0,0,2);
			// Rising from a nose-down angle such as 340 exceeds 10, so the nose snaps straight to
			// 10.
			if(mesh.eulerAngles.z>10){
				
				mesh.eulerAngles = new Vector3(0,0,10);
			}
		}



		
	}
	
	
	void Fly(){
		if(canFly){
			anim.SetBool("Idle", false);

			audio.PlayOneShot(flapp);

			// Zeroing velocity first gives every flap the same lift, whatever the fall speed.
			rigidbody2D.velocity = Vector2.zero;
			rigidbody2D.AddForce(new Vector2(0,1)* force);
		}
		else{
			return;
		}
	}
	
	void OnTriggerEnter2D(Collider2D collision){



		if(collision.gameObject.tag == "tree"){
			throwTree.canInstantiate = false;
			mesh.eulerAngles  = new Vector3(0,0,0);
			anim.SetBool("Fly", false);
			canStart = false;
			canFly = false;
			// Disabling the tree's box colliders stops that tree from raising further triggers.
			var boxes = collision.GetComponents<BoxCollider2D>();
			foreach (var box in boxes)
			{
				box.enabled = false;
			}

			audio.PlayOneShot(hit);
			play.enabled = true;
			move.canMove = false;
			Invoke("GameOver", 1);

		}


		if(collision.gameObject.tag == "s"){
			Destroy(collision.gameObject);
			audio.PlayOneShot(coin);
			Score += 1;
			guiScore.text = Score.ToString();
            tableScoreGUINumber.text = Score.ToString();
			SetHighScore();	
				
		}
	}
	
	
	void PreStartGame(){

		// The integer Random.Range excludes its maximum, so rand is 1 or 2.
		int rand = Random.Range(1, 3);

		if(rand == 1){
			night.SetActive(false);
			day.SetActive(true);
			Debug.Log("R = 1");
		}
		else if(rand == 2){
			day.SetActive(false);
			night.SetActive(true);
			Debug.Log("r = 2");
		}


		move.canMove = false;	
		// Kinematic keeps gravity off until StartGame releases the body.
		gameObject.rigidbody2D.isKinematic = true;
		startObject.SetActive(true);

	}
	
	void StartGame(){
		
		
		canFly = true;
		throwTree.canInstantiate = true;
		move.canMove = true;



	
		
		gameObject.rigidbody2D.isKinematic = false;
		startObject.SetActive(false);


	}

	void GameOver(){


		canStart = false;
		tableScore.SetActive(true);	
		guiScore.enabled = false;
		SetHighScore();


	}
	
	void SetHighScore(){
		if (Score > PlayerPrefs.GetInt("HighScore"))
                        PlayerPrefs.SetInt("HighScore", Score);
        
        tableBestGUINumber.text = PlayerPrefs.GetInt("HighScore").ToString();
		
	}
}
