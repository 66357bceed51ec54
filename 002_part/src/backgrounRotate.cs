/*
 * Spins the object one degree around its y axis every rendered frame.
 */
using UnityEngine;

[System.Serializable]
public class backgrounRotate : MonoBehaviour {
    public virtual void Update() => transform.Rotate(0, 1, 0);
}
