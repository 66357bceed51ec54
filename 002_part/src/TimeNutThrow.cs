/*
 * Timed-mode nut launcher: each physics step it refreshes timeRate from NutHit.timeScore, and once
 * that many seconds have passed since throwTime it spawns one of five nuts below the screen, gives
 * it an upward velocity and random spin, and plays the throw sound. Start seeds throwTime so the
 * first throw waits one interval.
 */
using UnityEngine;

[System.Serializable]
public class TimeNutThrow : MonoBehaviour {
    public GameObject almond1;
    public GameObject cashew1;
    public GameObject hazelnut1;
    public GameObject peanut1;
    public GameObject walnut1;
    float startTime;
    float throwTime;
    GameObject prefab;
    GameObject prefab1;
    public Vector3 upvector;
    public float xvector;
    public AudioClip throwfx;
    public float timeRate = 0.8f;

    public virtual void Start() {
        audio.clip = throwfx;
        startTime = Time.time;
        throwTime = startTime;
    }

    public virtual void FixedUpdate() {
        ThrowNutsRateOne();
        UnityScript.Lang.Array thearray = new UnityScript.Lang.Array();
        thearray.length = 10;
        thearray[0] = almond1;
        thearray[1] = hazelnut1;
        thearray[2] = walnut1;
        thearray[3] = peanut1;
        thearray[4] = cashew1;
        startTime = Time.time;
        if (startTime - throwTime < timeRate) return;
        // Integer Random.Range excludes 5, so indices 0 to 4 cover exactly the five nuts; no
        // chestnut is thrown in this mode.
        var randomNumber = Random.Range(0, 5);
        throwTime = startTime;
        xvector = Random.Range(-6, 6);
        prefab = Instantiate(thearray[randomNumber] as Object, new Vector3(xvector, -5.5f, 0), new Quaternion(0, 0, 0, 0)) as GameObject;

        audio.Play();

        // Left-side spawns get x velocity -4 to 0, right-side ones -1 to 3.
        if (xvector <= 0)
            upvector.x = Random.Range(-4, 1);
        else if (xvector >= 0)
            upvector.x = Random.Range(-1, 4);
        upvector.y = Random.Range(13, 15);
        prefab.rigidbody.velocity = new Vector3(upvector.x, upvector.y, 0);
        prefab.rigidbody.AddTorque(Random.Range(-100, 100), Random.Range(-100, 100), Random.Range(-100, 100));

        audio.PlayOneShot(throwfx);

    }
    public virtual void ThrowNutsRateOne() {
        timeRate = 1;
        // The highest threshold reached overrides the rest; a timeScore of 90 passes 25, 40, 60
        // and 80 and gets a gap of 0.3 to 0.6 seconds.
        if (NutHit.timeScore >= 25)
            timeRate = Random.Range(0.6f, 0.8f);
        if (NutHit.timeScore >= 40)
            timeRate = Random.Range(0.5f, 0.8f);
        if (NutHit.timeScore >= 60)
            timeRate = Random.Range(0.4f, 0.7f);
        if (NutHit.timeScore >= 80)
            timeRate = Random.Range(0.3f, 0.6f);
        if (NutHit.timeScore >= 95)
            timeRate = Random.Range(0.2f, 0.5f);
        if (NutHit.timeScore >= 150)
            timeRate = Random.Range(0.2f, 0.4f);
        if (NutHit.timeScore >= 180)
            timeRate = Random.Range(0.2f, 0.3f);
    }
}
