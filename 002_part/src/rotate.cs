/*
 * Tumbles the object every frame by a fixed small rotation, mostly around y.
 */
using UnityEngine;

[System.Serializable]
public class rotate : MonoBehaviour {
    public virtual void Start() {
    }
    public virtual void Update() => transform.Rotate(0.1f, -3, 0.1f);
}
