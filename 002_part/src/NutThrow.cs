/*
 * Periodically launches a random nut from below the screen, throwing faster as NutHit.score rises.
 * Each physics step, FixedUpdate refreshes timeRate via ThrowNutsRateOne and then throws only once
 * timeRate seconds have passed since throwTime, spawning the prefab, playing the throw sound and
 * setting its velocity and spin.
 */
using UnityEngine;

[System.Serializable]
public class NutThrow : MonoBehaviour{
    public GameObject almond1;
    public GameObject cashew1;
    public GameObject hazelnut1;
    public GameObject peanut1;
    public GameObject walnut1;
    public GameObject chestNut;
    float startTime;
    float throwTime;
    GameObject prefab;
    public Vector3 upvector;
    public float xvector;
    public AudioClip throwfx;
    public float timeRate=0.8f;

	public virtual void Start () {
        audio.clip = throwfx;
		startTime = Time.time;
		throwTime = startTime;
	}

	public virtual void FixedUpdate () {
        ThrowNutsRateOne();
        UnityScript.Lang.Array thearray = new UnityScript.Lang.Array();
        thearray.length = 10;
        // Three of the eight filled slots hold chestNut, so a chestnut is picked 3 times in 8.
        thearray[0] = almond1;
        thearray[1] = hazelnut1;
        thearray[2] = walnut1;
        thearray[3] = chestNut;
        thearray[4] = peanut1;
        thearray[5] = chestNut;
        thearray[6] = cashew1;
        thearray[7] = chestNut;
        startTime = Time.time;
        if(startTime - throwTime < timeRate) return;
        var randomNumber = Random.Range (0,8);
        throwTime = startTime;
        xvector = Random.Range (-6, 6);

        audio.PlayOneShot(throwfx);

        prefab= Instantiate(thearray[randomNumber] as Object, new Vector3 (xvector, -5.5f, 0),new Quaternion(0, 0, 0, 0)) as GameObject;	

        audio.Play();

        // Integer ranges exclude the maximum: nuts left of centre get x velocity -4 to 0, right of
        // centre -1 to 3, mostly arcing inward.
        if (xvector<=0)
            upvector.x = Random.Range (-4,1);
        else if (xvector>=0)
            upvector.x = Random.Range(-1,4);
        upvector.y = Random.Range(13,15);
        prefab.rigidbody.velocity = new Vector3(upvector.x, upvector.y, 0);
        prefab.rigidbody.AddTorque(Random.Range(-100,100),Random.Range(-100,100),Random.Range(-100,100));        
		
	}
    public virtual void ThrowNutsRateOne() {
        // Later checks overwrite earlier ones, so the highest threshold reached wins; a score of
        // 60 gives a gap of 0.5 to 0.6 seconds, below 20 it is one second.
        timeRate = 1;
        if (NutHit.score >= 20)
            timeRate = Random.Range(0.7f, 0.8f);
        if (NutHit.score >= 35)
            timeRate = Random.Range(0.6f, 0.7f);
        if (NutHit.score >= 50)
            timeRate = Random.Range(0.5f, 0.6f);
        if (NutHit.score >= 70)
            timeRate = Random.Range(0.4f, 0.5f);
        if (NutHit.score >= 85)
            timeRate = Random.Range(0.3f, 0.4f);
        if (NutHit.score >= 110)
            timeRate = Random.Range(0.2f, 0.3f);
        if (NutHit.score >= 140)
            timeRate = Random.Range(0.1f, 0.2f);
    }
}
