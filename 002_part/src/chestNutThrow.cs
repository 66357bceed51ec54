/*
 * Every two seconds, spawns a chestNut copy at a random x, launches it upward with a sideways push
 * and random spin, and plays the throw sound.
 */
using UnityEngine;


public class chestNutThrow : MonoBehaviour
{
    public GameObject chestNut;

    private float startTime;

    private float throwTime;

    private GameObject prefab;

    public Vector3 upvector;

    public float xvector;

    public AudioClip throwfx;

    void Start()
    {
        startTime = Time.time;
        throwTime = startTime;
    }

    void FixedUpdate()
    {
        startTime = Time.time;
        if (startTime - throwTime >= 2)
        {
            int value = Random.Range(0, 5);
            throwTime = startTime;
            // Integer overload, so x is one of -6 to 5.
            xvector = Random.Range(-6, 6);
            prefab = (GameObject)Instantiate(chestNut, new Vector3(xvector, 0, 0), new Quaternion(0, 0, 0, 0));
            // Pushes spawns toward the middle; when x is 0, neither branch runs and the previous
            // upvector.x is reused.
            if (xvector > 0)
            {
                upvector.x = Random.Range(-4, 1);
            }
            else if (xvector < 0)
            {
                upvector.x = Random.Range(-1, 4);
            }
            // Integer range, so vertical speed is 13 or 14.
            upvector.y = Random.Range(13, 15);
            prefab.rigidbody.velocity = new Vector3(upvector.x, upvector.y, 0);
            prefab.rigidbody.AddTorque(Random.Range(-100f, 100f), Random.Range(-100f, 100f), Random.Range(-100f, 100f));
            audio.PlayOneShot(throwfx);
        }
    }
}
